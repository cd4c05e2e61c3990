using System;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.SDK.Client.Console.Model
{
    /// <summary>
    /// This class represents the summary of a single site, as found in the response of GetDNSPGSMTrafficSummaryReport.
    /// See <see cref="GetSiteDnspTrafficSummaryResponseSite"/> for more information.
    /// </summary>
    public class GetDNSPGSMTrafficSummaryResponse_Site
    {
        /// <summary>
        /// Allows casting a <see cref="GetSiteDnspTrafficSummaryResponseSite"/> as an <see cref="GetDNSPGSMTrafficSummaryResponse_Site"/>.
        /// </summary>
        public static explicit operator GetDNSPGSMTrafficSummaryResponse_Site( GetSiteDnspTrafficSummaryResponseSite site )
        {
            // The cast only forwards to the factory method, so a null site throws
            // ArgumentNullException.
            return FromGetSiteDnspTrafficSummaryResponseSite( site );
        }

        /// <summary>
        /// Copies all properties of a <see cref="GetSiteDnspTrafficSummaryResponseSite"/> into a new <see cref="GetDNSPGSMTrafficSummaryResponse_Site"/>.
        /// </summary>
        /// <param name="site">The site you want to convert.</param>
        /// <returns>A constructed <see cref="GetDNSPGSMTrafficSummaryResponse_Site"/>.</returns>
        public static GetDNSPGSMTrafficSummaryResponse_Site FromGetSiteDnspTrafficSummaryResponseSite( GetSiteDnspTrafficSummaryResponseSite site )
        {
            // The check precedes the initializer so the error names the argument instead of
            // failing on the first property read.
            if ( site == null )
            {
                throw new ArgumentNullException( "site" );
            }
            // These are the only five fields copied, and the three request counts are int values
            // carried over unchanged.
            return new GetDNSPGSMTrafficSummaryResponse_Site
            {
                SiteId = site.SiteId,
                SiteName = site.SiteName,
                DNSRequests = site.DNSRequests,
                BlockedDNSRequests = site.BlockedDNSRequests,
                RiskyDNSRequests = site.RiskyDNSRequests
            };
        }

        /// <summary>Copy of GetSiteDnspTrafficSummaryResponseSite.SiteId.</summary>
        public string SiteId { get; private set; }

        /// <summary>Copy of GetSiteDnspTrafficSummaryResponseSite.SiteName.</summary>
        public string SiteName { get; private set; }

        /// <summary>Copy of GetSiteDnspTrafficSummaryResponseSite.DNSRequests.</summary>
        public int DNSRequests { get; private set; }

        /// <summary>Copy of GetSiteDnspTrafficSummaryResponseSite.BlockedDNSRequests.</summary>
        public int BlockedDNSRequests { get; private set; }

        /// <summary>Copy of GetSiteDnspTrafficSummaryResponseSite.RiskyDNSRequests.</summary>
        public int RiskyDNSRequests { get; private set; }
    }
}
