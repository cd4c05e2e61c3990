/*
 * One order status entry linking a keycode to a vendor order code, with both statuses as text.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductOrderStatusResponseOrderStatu
    {
        public string Keycode { get; private set; }
        public string VendorOrderCode { get; private set; }
        public string ExceptionStatus { get; private set; }
        public string PartnerLicenseStatus { get; private set; }
    }
}
