/*
 * Pairs report metadata with per-site endpoint usage rows, both read-only to callers.
 */
using System.Collections.Generic;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSitesEndpointsUsageSummaryResponse : UnityAPIResponse
    {
        public GetSitesEndpointsUsageSummaryResponseReportInfo ReportInfo
        {
            get;
            private set;
        }

        public IEnumerable<GetSitesEndpointsUsageSummaryResponseSite> Sites
        {
            get;
            // Starts as an empty list, whereas ReportInfo stays null unless it is assigned.
            private set;
        } = new List<GetSitesEndpointsUsageSummaryResponseSite>();
    }
}
