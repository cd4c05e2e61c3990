/*
 * Order returned from a license-id update: vendor order code and date, currency code, total,
 * subtotal and tax amounts, one customer, and the ordered items.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class UpdateLicenseByLicenseIdResponseOrder
    {
        public string VendorOrderCode { get; private set; }
        public DateTime? VendorOrderDate { get; private set; }
        public string CurrencyCode { get; private set; }
        public float TotalAmount { get; private set; }
        public float SubTotalAmount { get; private set; }
        public float TaxTotal { get; private set; }
        public UpdateLicenseByLicenseIdResponseOrderCustomer Customer { get; private set; }
        /// <summary>
        /// Defaults to an empty list, so an order without items reads as empty rather than null.
        /// </summary>
        public IEnumerable<UpdateLicenseByLicenseIdResponseOrderItem> Items { get; private set; } = new List<UpdateLicenseByLicenseIdResponseOrderItem>();
    }
}
