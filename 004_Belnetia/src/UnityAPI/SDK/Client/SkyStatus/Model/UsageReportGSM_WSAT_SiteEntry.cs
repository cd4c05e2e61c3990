using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatus.Model
{
    /// <summary>
    /// This class represents a summary of a single site, as found in the response of the site WSAT usage summary report.
    /// See <see cref="GetSiteWsatUsageSummaryResponseSite"/> for more information.
    /// </summary>
    public class UsageReportGSM_WSAT_SiteEntry
    {
        /// <summary>
        /// Allows casting a <see cref="GetSiteWsatUsageSummaryResponseSite"/> as an <see cref="UsageReportGSM_WSAT_SiteEntry"/>.
        /// </summary>
        public static explicit operator UsageReportGSM_WSAT_SiteEntry( GetSiteWsatUsageSummaryResponseSite site )
        {
            // Delegates to the factory method, so a null site throws ArgumentNullException instead
            // of being cast to null.
            return FromGetSiteWsatUsageSummaryResponseSite( site );
        }

        /// <summary>
        /// Copies all properties of a <see cref="GetSiteWsatUsageSummaryResponseSite"/> into a new <see cref="UsageReportGSM_WSAT_SiteEntry"/>.
        /// </summary>
        /// <param name="site">The site you want to convert.</param>
        /// <returns>A constructed <see cref="UsageReportGSM_WSAT_SiteEntry"/>.</returns>
        public static UsageReportGSM_WSAT_SiteEntry FromGetSiteWsatUsageSummaryResponseSite( GetSiteWsatUsageSummaryResponseSite site )
        {
            // Null is rejected before any property of site is read, so the failure reports the
            // parameter name.
            if ( site == null )
            {
                throw new ArgumentNullException( "site" );
            }
            // Setters are private, so this initializer is the only mapping; the WSAT dates stay
            // null when the service leaves them out.
            return new UsageReportGSM_WSAT_SiteEntry
            {
                SiteId = site.SiteId,
                SiteKey = site.SiteKey,
                SiteName = site.SiteName,
                SiteLicenseType = site.SiteLicenseType,
                SiteExpiryDate = site.SiteExpiryDate,
                SiteState = site.SiteState,
                SiteStateChangedDate = site.SiteStateChangedDate,
                WSATEnabled = site.WSATEnabled,
                WSATLicenseType = site.WSATLicenseType,
                WSATExpiryDate = site.WSATExpiryDate,
                TotalWSATUsers = site.TotalWSATUsers
            };
        }

        /// <summary>Copy of GetSiteWsatUsageSummaryResponseSite.SiteId.</summary>
        public string SiteId { get; private set; }

        /// <summary>Copy of GetSiteWsatUsageSummaryResponseSite.SiteKey.</summary>
        public string SiteKey { get; private set; }

        /// <summary>Copy of GetSiteWsatUsageSummaryResponseSite.SiteName.</summary>
        public string SiteName { get; private set; }

        /// <summary>Copy of GetSiteWsatUsageSummaryResponseSite.SiteLicenseType.</summary>
        public string SiteLicenseType { get; private set; }

        /// <summary>Copy of GetSiteWsatUsageSummaryResponseSite.SiteExpiryDate.</summary>
        public DateTime? SiteExpiryDate { get; private set; }

        /// <summary>Copy of GetSiteWsatUsageSummaryResponseSite.SiteState.</summary>
        public string SiteState { get; private set; }

        /// <summary>Copy of GetSiteWsatUsageSummaryResponseSite.SiteStateChangedDate.</summary>
        public DateTime? SiteStateChangedDate { get; private set; }

        /// <summary>Copy of GetSiteWsatUsageSummaryResponseSite.WSATEnabled.</summary>
        public bool WSATEnabled { get; private set; }

        /// <summary>Copy of GetSiteWsatUsageSummaryResponseSite.WSATLicenseType.</summary>
        public string WSATLicenseType { get; private set; }

        /// <summary>Copy of GetSiteWsatUsageSummaryResponseSite.WSATExpiryDate.</summary>
        public DateTime? WSATExpiryDate { get; private set; }

        /// <summary>Copy of GetSiteWsatUsageSummaryResponseSite.TotalWSATUsers.</summary>
        public int TotalWSATUsers { get; private set; }
    }
}
