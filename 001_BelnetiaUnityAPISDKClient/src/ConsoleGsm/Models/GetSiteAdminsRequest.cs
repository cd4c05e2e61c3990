/*
 * Holds the two required keys for querying a site's admin list.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteAdminsRequest : UnityAPIRequest
	{
		/// <summary>
		/// Required also rejects empty or whitespace-only strings by default, not only null.
		/// </summary>
		[Required(ErrorMessage = "GsmKey cannot be null.")]
		public string GsmKey { get; set; }

		[Required(ErrorMessage = "SiteId cannot be null.")]
		public string SiteId { get; set; }
	}
}
