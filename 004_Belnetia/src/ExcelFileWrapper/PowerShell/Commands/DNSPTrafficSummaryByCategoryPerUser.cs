/*
 * Plain data holder for the total, allowed and blocked counts of one category for one user name.
 */
namespace Belnetia.ExcelFileWrapper.PowerShell.Commands
{
    public class DNSPTrafficSummaryByCategoryPerUser
    {
        public string Category { get; set; }
        public string UserName { get; set; }
        public int Total { get; set; }
        public int Allowed { get; set; }
        public int Blocked { get; set; }
    }
}
