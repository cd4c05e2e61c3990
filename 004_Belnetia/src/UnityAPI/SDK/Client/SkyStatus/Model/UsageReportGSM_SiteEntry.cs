using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatus.Model
{
    /// <summary>
    /// This class represents a summary of a single site, as found in the response of GetSiteEndpointsUsageSummaryReport.
    /// See <see cref="GetSiteEndpointsUsageSummaryResponseSite"/> for more information.
    /// </summary>
    public class UsageReportGSM_SiteEntry
    {
        /// <summary>
        /// Allows casting a <see cref="GetSiteEndpointsUsageSummaryResponseSite"/> as an <see cref="UsageReportGSM_SiteEntry"/>.
        /// </summary>
        public static explicit operator UsageReportGSM_SiteEntry( GetSiteEndpointsUsageSummaryResponseSite site )
        {
            // Forwards to the factory method, so casting null throws ArgumentNullException rather
            // than producing a null entry.
            return FromGetSiteEndpointsUsageSummaryResponseSite( site );
        }

        /// <summary>
        /// Copies all properties of a <see cref="GetSiteEndpointsUsageSummaryResponseSite"/> into a new <see cref="UsageReportGSM_SiteEntry"/>.
        /// </summary>
        /// <param name="site">The site you want to convert.</param>
        /// <returns>A constructed <see cref="UsageReportGSM_SiteEntry"/>.</returns>
        public static UsageReportGSM_SiteEntry FromGetSiteEndpointsUsageSummaryResponseSite( GetSiteEndpointsUsageSummaryResponseSite site )
        {
            // The null check comes before the initializer because each assignment reads from site.
            if ( site == null )
            {
                throw new ArgumentNullException( "site" );
            }
            // The setters are private, so this is the only mapping, and a property left out here
            // stays at its default value.
            return new UsageReportGSM_SiteEntry
            {
                SiteId = site.SiteId,
                SiteKey = site.SiteKey,
                SiteName = site.SiteName,
                LicenseType = site.LicenseType,
                ExpiryDate = site.ExpiryDate,
                SiteState = site.SiteState,
                SiteStateChangedDate = site.SiteStateChangedDate,
                TotalEndpoints = site.TotalEndpoints
            };
        }

        /// <summary>Copy of GetSiteEndpointsUsageSummaryResponseSite.SiteId.</summary>
        public string SiteId { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageSummaryResponseSite.SiteKey.</summary>
        public string SiteKey { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageSummaryResponseSite.SiteName.</summary>
        public string SiteName { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageSummaryResponseSite.LicenseType.</summary>
        public string LicenseType { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageSummaryResponseSite.ExpiryDate.</summary>
        public DateTime? ExpiryDate { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageSummaryResponseSite.SiteState.</summary>
        public string SiteState { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageSummaryResponseSite.SiteStateChangedDate.</summary>
        public DateTime? SiteStateChangedDate { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageSummaryResponseSite.TotalEndpoints.</summary>
        public int TotalEndpoints { get; private set; }
    }
}
