/*
 * Payment status and method names returned with a placed order, read-only from outside.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CreateOrderResponsePaymentHeader
    {
        public string PaymentStatusName { get; private set; }

        public string PaymentMethodName { get; private set; }
    }
}
