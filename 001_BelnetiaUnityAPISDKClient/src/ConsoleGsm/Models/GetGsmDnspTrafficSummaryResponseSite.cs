/*
 * Per-site figures: a SiteId and SiteName with DNSRequests, BlockedDNSRequests and
 * RiskyDNSRequests counts. There is no allowed count, and no value is computed from another.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetGsmDnspTrafficSummaryResponseSite
    {
        public string SiteId
        {
            get;
            private set;
        }

        public string SiteName
        {
            get;
            private set;
        }

        public int DNSRequests
        {
            get;
            private set;
        }

        public int BlockedDNSRequests
        {
            get;
            private set;
        }

        public int RiskyDNSRequests
        {
            get;
            private set;
        }
    }
}
