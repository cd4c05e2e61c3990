/*
 * Totals for one site: all, blocked and risky DNS requests, each zero when unset.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspTrafficSummaryResponseSite
	{
		public string SiteId { get; private set; }
		public string SiteName { get; private set; }
		public int DNSRequests { get; private set; }
		public int BlockedDNSRequests { get; private set; }
		public int RiskyDNSRequests { get; private set; }
	}
}
