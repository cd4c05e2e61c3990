/*
 * One page of a site's blocked DNS requests, with paging values, the date window and the site's
 * identity.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspBlockedTrafficResponse : UnityAPIResponse
	{
		/// <summary>
		/// Paging fields are nullable, unlike the dates below, which read DateTime.MinValue when
		/// unset.
		/// </summary>
		public bool? MoreAvailable { get; private set; }
		public int? PageNr { get; private set; }
		public int? PageSize { get; private set; }

		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }

		public string SiteId { get; private set; }
		public string SiteName { get; private set; }

		public IEnumerable<GetSiteDnspBlockedTrafficResponseBlockedRequest> BlockedRequests { get; private set; } = new List<GetSiteDnspBlockedTrafficResponseBlockedRequest>();
	}
}
