/*
 * Read-only result of creating a cart, holding order totals, grouped line items and the customers
 * on the cart. Every property has a private setter, so code outside the class can only read it.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CreateCartResponse : UnityAPIResponse
    {
        /// <summary>
        /// The vendor's unique GUID indentifying the order.
        /// </summary>
        public string VendorOrderCode { get; private set; }

        public Nullable<int> CartOrderStatusId { get; private set; }

        public string TypeOfOrder { get; private set; }

        /// <summary>
        /// Each amount is a nullable single-precision float, which keeps about seven significant
        /// digits, and is paired with a Fmt string. The class does not derive either one from the
        /// other.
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
        public IEnumerable<IEnumerable<CreateCartResponseItem>> Items { get; private set; } = new List<IEnumerable<CreateCartResponseItem>> { new List<CreateCartResponseItem>() };

        public CreateCartResponseCustomers Customers { get; private set; }
    }
}
