/*
 * A date window plus per-category records, each of which breaks its counts down by user; the
 * record list starts empty.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspTrafficCategoryUserReportResponse : UnityAPIResponse
	{
		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }

		public IEnumerable<GetSiteDnspTrafficCategoryUserReportResponseRecord> Records { get; private set; } = new List<GetSiteDnspTrafficCategoryUserReportResponseRecord>();
	}
}
