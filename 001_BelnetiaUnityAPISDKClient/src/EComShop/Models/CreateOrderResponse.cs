/*
 * Read-only result of placing an order, holding header fields, payment status, the ordered items
 * and the customers.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CreateOrderResponse : UnityAPIResponse
    {
        public Nullable<DateTime> VendorOrderDate { get; private set; }

        public string Locale { get; private set; }

        public string TypeOfOrder { get; private set; }

        public string VendorOrderCode { get; private set; }

        public string OrderHeaderToken { get; private set; }

        public string CurrencyCode { get; private set; }

        public CreateOrderResponsePaymentHeader PaymentHeader { get; private set; }

        /// <summary>
        /// Items starts as an empty list, so a response without items enumerates nothing instead of
        /// failing on null. Unlike the cart responses, the items here form a flat list, not nested
        /// groups.
        /// </summary>
        public IEnumerable<CreateOrderResponseItem> Items { get; private set; } = new List<CreateOrderResponseItem>();

        public CreateOrderResponseCustomers Customers { get; private set; }
    }
}
