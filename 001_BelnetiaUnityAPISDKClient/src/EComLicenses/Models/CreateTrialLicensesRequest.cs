using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// PartnerProductId, Seats, Country and ExternalAccountId are required. The documented Seats
    /// range of 1-25 is not enforced by attributes here.
    /// </summary>
    public class CreateTrialLicensesRequest : UnityAPIRequest
    {
        ///  <summary>
        /// An optional list of modules associated with this license. If not specified, DPL and TI2020 will be assigned by default. Valid values are DPL and TI2020.
        /// </summary>
        public IEnumerable<CreateTrialLicensesRequestModule> Modules { get; set; }

        ///  <summary>
        /// The email address to be associated with this account.
        /// </summary>
        public string CustomerEmail { get; set; }

        ///  <summary>
        /// Determines which language the license email will use, as well as the language of the individuals at Unity Support, assigned to this account. To get the list of available values, please reference the `LanguageCode` values of the order sample.
        /// </summary>
        public string LanguageCode { get; set; }

        ///  <summary>
        /// The code determining for which product locations are availble to the account. 
        /// </summary>
        public string LocationCode { get; set; }

        ///  <summary>
        /// The Trial product id. To get a list of available Trial ProductIds, use the GetOrderMetadata API endpoint.
        /// </summary>
        [Required]
        public string PartnerProductId { get; set; }

        ///  <summary>
        /// The number of user licensed to use the product. If your account has seats in your order, this value must be defined in your request and must have valid numeric values from 1 upwards. However, if your account has users in your order, you have the option to not add the user quantity in your API request, in which case we set this value to a default of 5 users per user license. You can override this default and provide the user quantity in your request. [Valid values: 1-25]
        /// </summary>
        [Required]
        public int? Seats { get; set; }

        ///  <summary>
        /// Two digit country code to indicate the country from which the account is buying the products.
        /// </summary>
        [Required]
        public string Country { get; set; }

        ///  <summary>
        /// Unique Id provided by Partner for the account (e.g. PA-customer-id, TRIAL-customer-id)
        /// </summary>
        [Required]
        public string ExternalAccountId { get; set; }
    }
}
