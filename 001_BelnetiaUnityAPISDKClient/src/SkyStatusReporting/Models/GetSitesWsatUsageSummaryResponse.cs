/*
 * Pairs report metadata with per-site WSAT usage rows, both read-only to callers.
 */
using System.Collections.Generic;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSitesWsatUsageSummaryResponse : UnityAPIResponse
    {
        public GetSitesWsatUsageSummaryResponseReportInfo ReportInfo
        {
            get;
            private set;
        }

        public IEnumerable<GetSitesWsatUsageSummaryResponseSite> Sites
        {
            get;
            // Starts empty, so it can be enumerated without a null check; ReportInfo has no such
            // default.
            private set;
        } = new List<GetSitesWsatUsageSummaryResponseSite>();
    }
}
