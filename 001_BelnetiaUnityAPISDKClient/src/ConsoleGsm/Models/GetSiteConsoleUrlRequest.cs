/*
 * Holds the two required keys for looking up a site's web console URL.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteConsoleUrlRequest : UnityAPIRequest
	{
		[Required(ErrorMessage = "GsmKey cannot be null.")]
		public string GsmKey { get; set; }

		[Required(ErrorMessage = "SiteId cannot be null.")]
		public string SiteId { get; set; }
	}
}
