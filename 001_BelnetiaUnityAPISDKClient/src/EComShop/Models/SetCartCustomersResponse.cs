/*
 * Response returning billing, reseller and shipping objects. None is initialized, so each stays
 * null until it is set.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class SetCartCustomersResponse : UnityAPIResponse
    {
        public SetCartCustomersResponseBilling Billing { get; private set; }
        public SetCartCustomersResponseReseller Reseller { get; private set; }
        public SetCartCustomersResponseShipping Shipping { get; private set; }
    }
}
