using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatus.Model
{
    /// <summary>
    /// This class represents a summary of a single site, as found in the response of GetDnspUsageSummaryReport.
    /// See <see cref="GetSiteDnspUsageSummaryResponseSite"/> for more information.
    /// </summary>
    public class UsageReportGSM_DNSP_SiteEntry
    {
        /// <summary>
        /// Allows casting a <see cref="GetSiteDnspUsageSummaryResponseSite"/> as an <see cref="UsageReportGSM_DNSP_SiteEntry"/>.
        /// </summary>
        public static explicit operator UsageReportGSM_DNSP_SiteEntry( GetSiteDnspUsageSummaryResponseSite site )
        {
            // Delegates to the factory method, so casting a null site throws ArgumentNullException
            // instead of returning null.
            return FromGetSiteDnspUsageSummaryResponseSite( site );
        }

        /// <summary>
        /// Copies all properties of a <see cref="GetSiteDnspUsageSummaryResponseSite"/> into a new <see cref="UsageReportGSM_DNSP_SiteEntry"/>.
        /// </summary>
        /// <param name="site">The site you want to convert.</param>
        /// <returns>A constructed <see cref="UsageReportGSM_DNSP_SiteEntry"/>.</returns>
        public static UsageReportGSM_DNSP_SiteEntry FromGetSiteDnspUsageSummaryResponseSite( GetSiteDnspUsageSummaryResponseSite site )
        {
            // The check precedes the initializer so that a missing site is reported by parameter
            // name before any property is read.
            if ( site == null )
            {
                throw new ArgumentNullException( "site" );
            }
            // Because the setters are private, this list is the only mapping, and a source field
            // not named here never reaches the entry.
            return new UsageReportGSM_DNSP_SiteEntry
            {
                SiteId = site.SiteId,
                SiteKey = site.SiteKey,
                SiteName = site.SiteName,
                SiteLicenseType = site.SiteLicenseType,
                SiteExpiryDate = site.SiteExpiryDate,
                SiteState = site.SiteState,
                SiteStateChangedDate = site.SiteStateChangedDate,
                DNSPEnabled = site.DNSPEnabled,
                DNSPLicenseType = site.DNSPLicenseType,
                DNSPExpiryDate = site.DNSPExpiryDate,
                TotalDNSPDevicesProxy = site.TotalDNSPDevicesProxy,
                TotalDNSPDevicesActual = site.TotalDNSPDevicesActual,
                TotalDNSPAgentlessRequests = site.TotalDNSPAgentlessRequests,
                TotalDNSPAgents = site.TotalDNSPAgents
            };
        }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.SiteId.</summary>
        public string SiteId { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.SiteKey.</summary>
        public string SiteKey { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.SiteName.</summary>
        public string SiteName { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.SiteLicenseType.</summary>
        public string SiteLicenseType { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.SiteExpiryDate.</summary>
        public DateTime? SiteExpiryDate { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.SiteState.</summary>
        public string SiteState { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.SiteStateChangedDate.</summary>
        public DateTime? SiteStateChangedDate { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.DNSPEnabled.</summary>
        public bool DNSPEnabled { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.DNSPLicenseType.</summary>
        public string DNSPLicenseType { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.DNSPExpiryDate.</summary>
        public DateTime? DNSPExpiryDate { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.TotalDNSPDevicesProxy.</summary>
        public int TotalDNSPDevicesProxy { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.TotalDNSPDevicesActual.</summary>
        public int TotalDNSPDevicesActual { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.TotalDNSPAgentlessRequests.</summary>
        public long TotalDNSPAgentlessRequests { get; private set; }

        /// <summary>Copy of GetSiteDnspUsageSummaryResponseSite.TotalDNSPAgents.</summary>
        public int TotalDNSPAgents { get; private set; }
    }
}
