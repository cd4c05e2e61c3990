using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// The response gives back the flags and date range as plain non-nullable types, so an absent
    /// value reads as false or DateTime.MinValue. There is no paging; all counts come in one
    /// reply.
    /// </summary>
    public class GetSiteBlockedUrlsCountsResponse : UnityAPIResponse
    {
		public bool IncludeDeactivated { get; private set; }
		public bool IncludeHidden { get; private set; }

		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }

		public IEnumerable<GetSiteBlockedUrlsCountsResponseDatedCount> DatedCounts { get; private set; } = new List<GetSiteBlockedUrlsCountsResponseDatedCount>();
	}
}
