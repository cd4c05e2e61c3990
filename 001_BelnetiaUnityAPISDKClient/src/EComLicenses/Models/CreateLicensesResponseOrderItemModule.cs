namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Module line returned for an order item; all setters are private.
    /// </summary>
    public class CreateLicensesResponseOrderItemModule
    {
        ///  <summary>
        /// The module/component Id for this line item. To get a list of available module Ids, use the 'GetOrderMetadata' API endpoint.
        /// </summary>
        public string ProductId { get; private set; }

        ///  <summary>
        /// Not used for modules.
        /// </summary>
        public int Quantity { get; private set; }

        ///  <summary>
        /// The number of users licensed to use the product. If your account has seats in your order, this value must be defined in your request and must have valid numeric values from 1 upwards. If your account has users in your order, you have the option to not add the user quantity in your API request, in which case we set this value to a default of 5 users per user license. You can override this default and provide the user quantity in your request. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        public int Seats { get; private set; }

        ///  <summary>
        /// The number of years provisioned. If an Expiration Date was provided in the input, this value is set to zero.
        /// </summary>
        public int Years { get; private set; }

        ///  <summary>
        /// Optional parameter to pass the retail price to use (in USD) for this product/offerId in reporting. If not provided, the list price is looked up via the 'GetProductList' API call. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        public float ListPrice { get; private set; }

        ///  <summary>
        /// Value in USD. Optional parameter to pass the cost to use (in USD) for this product/offerId in reporting. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        public float UnitPrice { get; private set; }
    }
}
