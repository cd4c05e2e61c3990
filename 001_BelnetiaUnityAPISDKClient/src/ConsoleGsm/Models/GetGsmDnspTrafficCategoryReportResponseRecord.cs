/*
 * One row of the category report: a CategoryId and three integer counts, DNSRequests,
 * AllowedDNSRequests and BlockedDNSRequests. Each is stored separately, and no count is computed
 * from the others here.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetGsmDnspTrafficCategoryReportResponseRecord
    {
        public int CategoryId
        {
            get;
            private set;
        }

        public int DNSRequests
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
