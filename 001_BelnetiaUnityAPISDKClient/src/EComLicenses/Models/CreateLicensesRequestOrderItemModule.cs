using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Both fields are required; Seats is nullable so that a missing count fails validation.
    /// </summary>
    public class CreateLicensesRequestOrderItemModule
    {
        ///  <summary>
        /// The module/component Id for this line item. To get a list of available module Ids, use the 'GetOrderMetadata' API endpoint.
        /// </summary>
        [Required]
        public string Code { get; set; }

        ///  <summary>
        /// The number of users licensed to use the product. If your account has seats in your order, this value must be defined in your request and must have valid numeric values from 1 upwards. If your account has users in your order, you have the option to not add the user quantity in your API request, in which case we set this value to a default of 5 users per user license. You can override this default and provide the user quantity in your request. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        [Required]
        public int? Seats { get; set; }
    }
}
