using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// LicenseId is an int, narrower than the Int64 used in requests. Modules defaults to an empty
    /// list.
    /// </summary>
    public class CreateLicensesResponseOrderItem
    {
        ///  <summary>
        /// Belnetia's identifier for the product purchased.
        /// </summary>
        public string ProductId { get; private set; }

        ///  <summary>
        /// The quantity of products/offerIds to purchase. [minimumValue: 0, exclusiveMinimum: false]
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
        /// The retail price to be associated (in USD) with this product. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        public float ListPrice { get; private set; }

        ///  <summary>
        /// The total cost (in USD) per Seat of this license when purchased by the partner. [minimumValue: 0, exclusiveMinimum: false]
        /// </summary>
        public float UnitPrice { get; private set; }

        ///  <summary>
        /// Belnetia assigned license id for the provisioned license (e.g. 20140726173147469017059E348F89D).
        /// </summary>
        public int LicenseId { get; private set; }

        ///  <summary>
        /// Unity assigned license key for the specified license id. Keycode is a condensed and abbreviated license key (e.g. AEAD-B84F-1942-D756-6021-4B98-5A86-3281).
        /// </summary>
        public string Keycode { get; private set; }

        ///  <summary>
        /// The modules for this line item.
        /// </summary>
        public IEnumerable<CreateLicensesResponseOrderItemModule> Modules { get; private set; } = new List<CreateLicensesResponseOrderItemModule>();
    }
}
