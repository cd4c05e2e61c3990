/*
 * Site-level DNS traffic totals over a date window, one entry per site in Sites, which starts
 * empty.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspTrafficSummaryResponse : UnityAPIResponse
	{
		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }

		public IEnumerable<GetSiteDnspTrafficSummaryResponseSite> Sites { get; private set; } = new List<GetSiteDnspTrafficSummaryResponseSite>();
	}
}
