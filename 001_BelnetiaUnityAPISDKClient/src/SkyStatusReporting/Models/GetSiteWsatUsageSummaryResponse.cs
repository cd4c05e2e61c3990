/*
 * Pairs the report metadata with the per-site WSAT rows of a single-site query.
 */
using System.Collections.Generic;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSiteWsatUsageSummaryResponse : UnityAPIResponse
    {
        public GetSiteWsatUsageSummaryResponseReportInfo ReportInfo
        {
            get;
            private set;
        }

        public IEnumerable<GetSiteWsatUsageSummaryResponseSite> Sites
        {
            get;
            // Starts empty rather than null, while ReportInfo has no initializer and stays null
            // unless it is set.
            private set;
        } = new List<GetSiteWsatUsageSummaryResponseSite>();
    }
}
