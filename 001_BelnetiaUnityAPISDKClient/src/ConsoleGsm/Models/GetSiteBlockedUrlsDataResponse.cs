/*
 * One page of blocked URL records, returned with the paging values, filter flags and date window.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteBlockedUrlsDataResponse : UnityAPIResponse
    {
		public bool MoreAvailable { get; private set; }
		public bool IncludeDeactivated { get; private set; }
		public bool IncludeHidden { get; private set; }

		public int PageNr { get; private set; }
		public int PageSize { get; private set; }

		/// <summary>
		/// Non-nullable, so an unset date reads as DateTime.MinValue rather than null.
		/// </summary>
		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }

		/// <summary>
		/// Empty list by default, so a page with no records enumerates to nothing.
		/// </summary>
		public IEnumerable<GetSiteBlockedUrlsDataResponseBlockedURL> BlockedURLs { get; private set; } = new List<GetSiteBlockedUrlsDataResponseBlockedURL>();
	}
}
