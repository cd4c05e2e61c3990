/*
 * One line of a looked-up order, with product, counts, prices, license and keycode, plus its
 * modules.
 */
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComOrders.Models
{
    public class GetOrdersResponseOrderItem
    {
        public string ProductId { get; private set; }
        public int Quantity { get; private set; }
        public int Seats { get; private set; }
        public int Years { get; private set; }
        public float ListPrice { get; private set; }
        public float UnitPrice { get; private set; }
        public int LicenseId { get; private set; }
        public string Keycode { get; private set; }
        /// <summary>
        /// Starts as an empty list, so an item with no modules reads as empty rather than null.
        /// </summary>
        public IEnumerable<GetOrdersResponseOrderItemModule> Modules { get; private set; } = new List<GetOrdersResponseOrderItemModule>();
    }
}
