/*
 * Plain data holder for one user's total and blocked request counts and category text.
 */
namespace Belnetia.ExcelFileWrapper.PowerShell.Commands
{
    public class DNSPTrafficLog
    {
        public string UserName { get; set; }
        public int UserRequests { get; set; }
        public int BlockedRequests { get; set; }
        public string UserCategories { get; set; }
    }
}
