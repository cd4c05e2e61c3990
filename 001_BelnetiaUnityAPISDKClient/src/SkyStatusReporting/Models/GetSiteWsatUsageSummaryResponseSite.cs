/*
 * One site's row in the WSAT usage summary. It pairs the site's own licence and state with its
 * WSAT licence and user total, and callers can read the values but not set them.
 */
using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSiteWsatUsageSummaryResponseSite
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

        /// <summary>
        /// The site and WSAT expiry dates are nullable, so a missing date reads as null instead of
        /// DateTime.MinValue.
        /// </summary>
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
        /// A plain int, so an unset total reads as 0. WSATEnabled is a separate flag, and nothing
        /// here checks the two against each other.
        /// </summary>
        public int TotalWSATUsers
        {
            get;
            private set;
        }
    }
}
