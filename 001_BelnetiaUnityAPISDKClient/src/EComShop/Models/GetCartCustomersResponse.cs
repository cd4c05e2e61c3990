/*
 * Billing, reseller and shipping parties of a cart, returned on their own without the cart's
 * items. Each stays null until assigned.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetCartCustomersResponse : UnityAPIResponse
    {
        public GetCartCustomersResponseBilling Billing { get; private set; }

        public GetCartCustomersResponseReseller Reseller { get; private set; }

        public GetCartCustomersResponseShipping Shipping { get; private set; }
    }
}
