/*
 * Request for one endpoint of a site; all three keys are required, and validation fails if any is
 * null.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteEndpointRequest : UnityAPIRequest
	{
		[Required(ErrorMessage = "GsmKey cannot be null.")]
		public string GsmKey { get; set; }

		[Required(ErrorMessage = "SiteId cannot be null.")]
		public string SiteId { get; set; }

		[Required(ErrorMessage = "EndpointId cannot be null.")]
		public string EndpointId { get; set; }
	}
}
