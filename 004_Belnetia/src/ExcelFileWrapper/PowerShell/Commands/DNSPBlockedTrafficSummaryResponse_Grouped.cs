/*
 * Plain data holder pairing one domain's request count and categories with one user's request
 * count and categories.
 */
namespace Belnetia.ExcelFileWrapper.PowerShell.Commands
{
    public class DNSPBlockedTrafficSummaryResponse_Grouped
    {
        public string Domain { get; set; }
        public int DomainRequests { get; set; }
        public string DomainCategories { get; set; }
        public string UserName { get; set; }
        public int UserRequests { get; set; }
        public string UserCategories { get; set; }
    }
}
