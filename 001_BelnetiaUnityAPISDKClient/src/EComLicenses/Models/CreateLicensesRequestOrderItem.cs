using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Quantity and Seats are nullable ints so that [Required] can detect omission; their
    /// documented minimum of 0 is not checked in this class.
    /// </summary>
    public class CreateLicensesRequestOrderItem
    {
        ///  <summary>
        /// An optional list of modules associated with this license. If not specified, the modules are automatically added based on the product/offerId.
        /// </summary>
        public IEnumerable<CreateLicensesRequestOrderItemModule> Modules { get; set; }

        ///  <summary>
        /// The product Id for this line item. To get a list of available ProductIds, use the 'GetOrderMetadata' API endpoint.
        /// </summary>
        [Required]
        public string PartnerProductId { get; set; }

        ///  <summary>
        /// The quantity of products/offerIds to purchase. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        [Required]
        public int? Quantity { get; set; }

        ///  <summary>
        /// The number of users licensed to use the product. If your account has seats in your order, this value must be defined in your request and must have valid numeric values from 1 upwards. If your account has users in your order, you have the option to not add the user quantity in your API request, in which case we set this value to a default of 5 users per user license. You can override this default and provide the user quantity in your request. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        [Required]
        public int? Seats { get; set; }

        ///  <summary>
        /// Optional parameter to pass the retail price to use (in USD) for this product/offerId in reporting. If not provided, the list price is looked up via the 'GetProductList' API call. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        public float? ListPrice { get; set; }

        ///  <summary>
        /// Optional parameter to pass the cost to use (in USD) for this product/offerId in reporting.
        /// </summary>
        public float? UnitPrice { get; set; }

        ///  <summary>
        /// Optional parameter to specify the start date of the license. If not passed, provisioning is completed in real-time.
        /// </summary>
        public DateTime? StartDate { get; set; }

        ///  <summary>
        /// Optional effective date on which license should expire, given in UTC timezone. If not passed, the expiration date will be based on your order product data.
        /// </summary>
        public DateTime? ExpirationDate { get; set; }
    }
}
