/*
 * Read-only view of an existing cart. It has the same fields as CreateCartResponse but uses its
 * own item and customer types, so values cannot be assigned across the two directly.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetCartResponse : UnityAPIResponse
    {
        /// <summary>
        /// The vendor's unique GUID indentifying the order.
        /// </summary>
        public string VendorOrderCode { get; private set; }

        public Nullable<int> CartOrderStatusId { get; private set; }

        public string TypeOfOrder { get; private set; }

        /// <summary>
        /// Amounts are nullable single-precision floats, each paired with a Fmt string. The class
        /// does not derive either one from the other.
        /// </summary>
        public Nullable<float> TotalAmount { get; private set; }

        public string TotalAmountFmt { get; private set; }

        public Nullable<float> SubTotalAmount { get; private set; }

        public string SubTotalAmountFmt { get; private set; }

        public Nullable<float> TaxAmount { get; private set; }

        public string TaxAmountFmt { get; private set; }

        public string Locale { get; private set; }

        public Nullable<DateTime> SalesOrderDate { get; private set; }

        public string CurrencyCode { get; private set; }

        /// <summary>
        /// Items starts as one empty inner group. If it is never assigned, it enumerates one group
        /// with no items rather than zero groups.
        /// </summary>
        public IEnumerable<IEnumerable<GetCartResponseItem>> Items { get; private set; } = new List<IEnumerable<GetCartResponseItem>> { new List<GetCartResponseItem>() };

        public GetCartResponseCustomers Customers { get; private set; }
    }
}
