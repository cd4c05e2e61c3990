/*
 * One site's row in an endpoint usage summary. Unlike the WSAT and DNSP rows, its licence fields
 * are named LicenseType and ExpiryDate, without a Site prefix.
 */
using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSitesEndpointsUsageSummaryResponseSite
    {
        public string SiteId
        {
            get;
            private set;
        }

        public string SiteKey
        {
            get;
            private set;
        }

        public string SiteName
        {
            get;
            private set;
        }

        public string LicenseType
        {
            get;
            private set;
        }

        public DateTime? ExpiryDate
        {
            get;
            private set;
        }

        public string SiteState
        {
            get;
            private set;
        }

        public DateTime? SiteStateChangedDate
        {
            get;
            private set;
        }

        /// <summary>
        /// A plain int, so an unset total reads as 0 and cannot be told apart from a site reported
        /// with no endpoints.
        /// </summary>
        public int TotalEndpoints
        {
            get;
            private set;
        }
    }
}
