/*
 * One user's allowed and blocked DNS request counts within a category.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspTrafficCategoryUserReportResponseRecordUser
	{
		public string UserName { get; private set; }
		public int AllowedDNSRequests { get; private set; }
		public int BlockedDNSRequests { get; private set; }
	}
}
