/*
 * Billing, shipping and reseller parties of a placed order. Each stays null until assigned and
 * cannot be set from outside.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CreateOrderResponseCustomers
    {
        public CreateOrderResponseCustomersBilling Billing { get; private set; }

        public CreateOrderResponseCustomersShipping Shipping { get; private set; }

        public CreateOrderResponseCustomersReseller Reseller { get; private set; }
    }
}
