/*
 * One user's counts within a category record: a UserName with allowed and blocked request counts.
 * Unlike the category report, there is no total field here.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetGsmDnspTrafficCategoryUserReportResponseRecordUser
    {
        public string UserName
        {
            get;
            private set;
        }

        public int AllowedDNSRequests
        {
            get;
            private set;
        }

        public int BlockedDNSRequests
        {
            get;
            private set;
        }
    }
}
