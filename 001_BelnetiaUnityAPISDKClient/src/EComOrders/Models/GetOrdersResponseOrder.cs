using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComOrders.Models
{
    /// <summary>
    /// Order header data plus its line items.
    /// </summary>
    public class GetOrdersResponseOrder
    {
        /// <summary>
        /// Order number
        /// </summary>
        public string VendorOrderCode { get; private set; } 
        /// <summary>
        /// Date the order was placed
        /// </summary>
        public DateTime? VendorOrderDate { get; private set; }
        /// <summary>
        /// ISO currency code
        /// </summary>
        public string CurrencyCode { get; private set; }
        /// <summary>
        /// Amounts are non-nullable floats, so a missing value reads as 0, and large totals may
        /// lose precision.
        /// </summary>
        public float TotalAmount { get; private set; }
        public float SubTotalAmount { get; private set; }
        public float TaxTotal { get; private set; }
        /// <summary>
        /// Customer main info and address
        /// </summary>
        public GetOrdersResponseOrderCustomer Customer { get; private set; }
        /// <summary>
        /// Defaults to an empty list, so an order without items can still be enumerated.
        /// </summary>
        public IEnumerable<GetOrdersResponseOrderItem> Items { get; private set; } = new List<GetOrdersResponseOrderItem>();
    }
}
