/*
 * One page of a site's DNS requests by category, with paging values, the date window and the
 * site's identity.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspTrafficByCategoryResponse : UnityAPIResponse
	{
		public bool? MoreAvailable { get; private set; }
		public int? PageNr { get; private set; }
		public int? PageSize { get; private set; }

		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }

		public string SiteId { get; private set; }
		public string SiteName { get; private set; }

		/// <summary>
		/// Empty list by default, so an empty page enumerates to nothing.
		/// </summary>
		public IEnumerable<GetSiteDnspTrafficByCategoryResponseRequest> Requests { get; private set; } = new List<GetSiteDnspTrafficByCategoryResponseRequest>();
	}
}
