using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Only Items and Customers are required locally; an empty list still satisfies [Required].
    /// </summary>
    public class CreateLicensesRequestOrder
    {
        ///  <summary>
        /// Optional order id supplied by the Partner. Unique per Partner. If provided, this value is also returned in the 'VendorOrderCode' field in the response.
        /// </summary>
        public string PartnerOrderCode { get; set; }

        ///  <summary>
        /// Optional date for the Partner order. If provided, this value is also returned in the 'VendorOrderDate' field in the response.
        /// </summary>
        public DateTime? PartnerOrderDate { get; set; }

        ///  <summary>
        /// Determines which language the license email will use, as well as the language of the individuals at Unity Support, assigned to this account. To get the list of available values, please reference the `LanguageCode` values of the order sample.
        /// </summary>
        public string LanguageCode { get; set; }

        ///  <summary>
        /// The code determining which product locations are availble to the account for products within the order.
        /// </summary>
        public string LocationCode { get; set; }

        ///  <summary>
        /// For enterprise customers, provide the PO number for this order.
        /// </summary>
        public string PurchaseOrder { get; set; }

        ///  <summary>
        /// A list of items that will be in the order.
        /// </summary>
        [Required]
        public IEnumerable<CreateLicensesRequestOrderItem> Items { get; set; }

        ///  <summary>
        /// Customer information for the order.
        /// </summary>
        [Required]
        public IEnumerable<CreateLicensesRequestOrderCustomer> Customers { get; set; }
    }
}
