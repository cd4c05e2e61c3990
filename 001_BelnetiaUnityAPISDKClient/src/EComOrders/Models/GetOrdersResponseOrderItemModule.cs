/*
 * One module under an order item, with the same product, count and price fields as the item but no
 * license.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComOrders.Models
{
    public class GetOrdersResponseOrderItemModule
    {
        public string ProductId { get; private set; }
        public int Quantity { get; private set; }
        public int Seats { get; private set; }
        public int Years { get; private set; }
        public float ListPrice { get; private set; }
        public float UnitPrice { get; private set; }
    }
}
