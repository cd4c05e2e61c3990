/*
 * Counts for one category: total, allowed and blocked DNS requests, each zero when unset.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspTrafficCategoryReportResponseRecord
	{
		public int CategoryId { get; private set; }

		public int DNSRequests { get; private set; }

		public int AllowedDNSRequests { get; private set; }

		public int BlockedDNSRequests { get; private set; }
	}
}
