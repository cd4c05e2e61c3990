/*
 * Request for one policy mapping of a site, identified by three required keys.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspPolicyMappingRequest : UnityAPIRequest
	{
		[Required(ErrorMessage = "GsmKey cannot be null.")]
		public string GsmKey { get; set; }

		[Required(ErrorMessage = "SiteId cannot be null.")]
		public string SiteId { get; set; }

		/// <summary>
		/// MappingId is the extra key that singles out one mapping.
		/// </summary>
		[Required(ErrorMessage = "MappingId cannot be null.")]
		public string MappingId { get; set; }
	}
}
