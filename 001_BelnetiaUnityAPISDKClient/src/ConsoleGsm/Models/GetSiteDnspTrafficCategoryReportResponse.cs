/*
 * Per-category DNS request totals over a date window; the record list starts empty.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspTrafficCategoryReportResponse : UnityAPIResponse
	{
		/// <summary>
		/// Unset dates read as DateTime.MinValue.
		/// </summary>
		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }

		public IEnumerable<GetSiteDnspTrafficCategoryReportResponseRecord> Records { get; private set; } = new List<GetSiteDnspTrafficCategoryReportResponseRecord>();
	}
}
