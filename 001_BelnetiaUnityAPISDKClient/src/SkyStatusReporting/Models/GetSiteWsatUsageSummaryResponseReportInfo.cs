/*
 * Read-only report metadata: type, effective date, GSMKey, a count and a site-key filter.
 */
using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSiteWsatUsageSummaryResponseReportInfo
    {

        public string ReportType
        {
            get;
            private set;
        }

        /// <summary>
        /// Non-nullable even though the request's EffectiveDate is optional, so an unset value
        /// reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime EffectiveDate
        {
            get;
            private set;
        }

        public string GSMKey
        {
            get;
            private set;
        }

        public int Count
        {
            get;
            private set;
        }

        public string SiteKeyFilter
        {
            get;
            private set;
        }
    }
}
