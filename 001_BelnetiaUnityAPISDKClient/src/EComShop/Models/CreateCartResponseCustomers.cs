/*
 * Groups the billing, shipping and reseller parties returned with a created cart. Each stays null
 * until assigned and cannot be set from outside.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CreateCartResponseCustomers
    {
        public CreateCartResponseCustomersBilling Billing
        {
            get;
            private set;
        }

        public CreateCartResponseCustomersShipping Shipping
        {
            get;
            private set;
        }

        public CreateCartResponseCustomersReseller Reseller
        {
            get;
            private set;
        }
    }
}
