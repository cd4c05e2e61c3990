/*
 * Billing, shipping and reseller parties nested in a fetched cart. It parallels
 * GetCartCustomersResponse but uses separate types, and each party stays null until assigned.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetCartResponseCustomers
    {
        public GetCartResponseCustomersBilling Billing
        {
            get;
            private set;
        }

        public GetCartResponseCustomersShipping Shipping
        {
            get;
            private set;
        }

        public GetCartResponseCustomersReseller Reseller
        {
            get;
            private set;
        }
    }
}
