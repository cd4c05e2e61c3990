/*
 * One page of threat records for an endpoint, with paging values and the date window.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteEndpointThreatHistoryResponse : UnityAPIResponse
    {
		public bool? MoreAvailable { get; private set; }
		public int? PageNr { get; private set; }
		public int? PageSize { get; private set; }
								
		/// <summary>
		/// Unlike the nullable paging fields, these dates are non-nullable and read
		/// DateTime.MinValue when unset.
		/// </summary>
		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }

		public IEnumerable<GetSiteEndpointThreatHistoryResponseThreatRecord> ThreatRecords { get; private set; } = new List<GetSiteEndpointThreatHistoryResponseThreatRecord>();
	}
}
