/*
 * One site's row in a DNSP usage summary. It pairs the site's licence and state with its DNSP
 * licence and its device, agent and request totals, and every property is read-only to callers.
 */
using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSitesDnspUsageSummaryResponseSite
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

        public DateTime? SiteStateChangedDate
        {
            get;
            private set;
        }

        public bool DNSPEnabled
        {
            get;
            private set;
        }

        public string DNSPLicenseType
        {
            get;
            private set;
        }

        public DateTime? DNSPExpiryDate
        {
            get;
            private set;
        }

        /// <summary>
        /// TotalDNSPDevicesProxy and TotalDNSPDevicesActual are two independent counts; no code
        /// here derives one from the other or from TotalDNSPAgents.
        /// </summary>
        public int TotalDNSPDevicesProxy
        {
            get;
            private set;
        }

        public int TotalDNSPDevicesActual
        {
            get;
            private set;
        }

        /// <summary>
        /// A long rather than an int, so request totals above int.MaxValue (2,147,483,647) still
        /// fit; the device and agent counts are ints.
        /// </summary>
        public long TotalDNSPAgentlessRequests
        {
            get;
            private set;
        }

        public int TotalDNSPAgents
        {
            get;
            private set;
        }
    }
}
