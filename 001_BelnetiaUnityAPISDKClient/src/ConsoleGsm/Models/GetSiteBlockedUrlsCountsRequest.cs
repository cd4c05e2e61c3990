using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// Only GsmKey and SiteId are required. The nullable flags and dates may be left null, which
    /// lets a caller omit them instead of sending false or a default date. There is no paging,
    /// unlike GetSiteBlockedUrlsDataRequest.
    /// </summary>
    public class GetSiteBlockedUrlsCountsRequest : UnityAPIRequest
	{
		[Required(ErrorMessage = "GsmKey cannot be null.")]
		public string GsmKey { get; set; }

		[Required(ErrorMessage = "SiteId cannot be null.")]
		public string SiteId { get; set; }

		public bool? IncludeDeactivated { get; set; }
		public bool? IncludeHidden { get; set; }
		public DateTime? StartDate { get; set; }
		public DateTime? EndDate { get; set; }
	}
}
