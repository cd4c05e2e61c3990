/*
 * Customer on a product lookup, given as vendor customer code and company name.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductResponseCustomer
    {
        public string VendorCustomerCode { get; private set; }
        public string CompanyName { get; private set; }
    }
}
