/*
 * Read-only metadata for a WSAT usage report across sites: type, effective date, GSMKey, a count
 * and a site-key filter.
 */
using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSitesWsatUsageSummaryResponseReportInfo
    {
        public string ReportType
        {
            get;
            private set;
        }

        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue even though the request may
        /// leave EffectiveDate null.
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
