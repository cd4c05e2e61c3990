using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Amounts are float, so totals may carry rounding error. Items defaults to an empty list.
    /// </summary>
    public class CreateLicensesResponseOrder
    {
        ///  <summary>
        /// The external order id that, if provided in the POST body, is returned in the response as a convenience.
        /// </summary>
        public string VendorOrderCode { get; private set; }

        ///  <summary>
        /// The date for the order, which was either provided Partner or is the current date.
        /// </summary>
        public DateTime? VendorOrderDate { get; private set; }

        ///  <summary>
        /// The three digit currency code for the order. (e.g. USD, CAD)
        /// </summary>
        public string CurrencyCode { get; private set; }

        ///  <summary>
        /// The total cost (in USD) of the order, inclusive of taxes. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        public float TotalAmount { get; private set; }

        ///  <summary>
        /// The cost (in USD) of the order, exclusive of taxes. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        public float SubTotalAmount { get; private set; }

        ///  <summary>
        /// The total taxes (in USD) on the order. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        public float TaxTotal { get; private set; }

        ///  <summary>
        /// Information about the customer.
        /// </summary>
        public CreateLicensesResponseOrderCustomer Customer { get; private set; }

        ///  <summary>
        /// The items in the order.
        /// </summary>
        public IEnumerable<CreateLicensesResponseOrderItem> Items { get; private set; } = new List<CreateLicensesResponseOrderItem>();
    }
}
