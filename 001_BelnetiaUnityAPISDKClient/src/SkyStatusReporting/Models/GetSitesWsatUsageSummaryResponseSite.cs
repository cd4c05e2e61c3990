/*
 * One site's row in the multi-site WSAT usage summary. It has the same fields as
 * GetSiteWsatUsageSummaryResponseSite but is a separate type, so values must be copied to move
 * between the two.
 */
using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSitesWsatUsageSummaryResponseSite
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

        public string SiteLicenseType
        {
            get;
            private set;
        }

        public DateTime? SiteExpiryDate
        {
            get;
            private set;
        }

        public string SiteState
        {
            get;
            private set;
        }

        /// <summary>
        /// SiteStateChangedDate and the expiry dates are nullable, so missing dates read as null.
        /// </summary>
        public DateTime? SiteStateChangedDate
        {
            get;
            private set;
        }

        public bool WSATEnabled
        {
            get;
            private set;
        }

        public string WSATLicenseType
        {
            get;
            private set;
        }

        public DateTime? WSATExpiryDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads as 0 when unset; WSATEnabled is a separate flag that this class never compares
        /// with it.
        /// </summary>
        public int TotalWSATUsers
        {
            get;
            private set;
        }
    }
}
