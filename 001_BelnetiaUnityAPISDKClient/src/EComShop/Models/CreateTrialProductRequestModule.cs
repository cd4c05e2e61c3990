using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// One module on a trial request. Seats and category name are required for each module on its
    /// own.
    /// </summary>
    public class CreateTrialProductRequestModule
    {
        /// <summary>
        /// Identifies the number of seats that the customer has identified they need for the product.  Each count must also be equaled to a seat value associated with a category display name.
        /// </summary>
        [Required]
        public Nullable<int> LicenseSeats { get; set; }

        /// <summary>
        /// The license category name is an identifier previously associated with a product, category, and seat number. This is a means to connect to a valid product offering for the customer.  You may identify them name or they are sent to you via the entitlement service fo the user account.
        ///Ex:  PC WSA CON 25 1, 25 is number of seats, 1 is lice_key_cat_id
        /// </summary>
        [Required]
        public string LicenseCategoryName { get; set; }

        /// <summary>
        /// The Vault identifier to be used for the requested product. The VaultId required when the LicenseCategoryName has Attachment Value Type to Vault. VaultId is appended to the string LicenseCategoryName with communicate with the cloud processes. Please see Get Product Family Response March 12, 2015 Release Notes for more details.   
        /// </summary>
        public Nullable<int> VaultId { get; set; }

        /// <summary>
        /// Platform Id is applicable only for products and categories that includes the platform. Only includes the platform information to be used for a product. The platform arrives with the format of integer values which is part of the licensecategoryname parameter. The platform info requires to determine the LicenseCategoryName please review this is call: LINK to getProductFamily call which includes the actual LicenseCategoryName.  Other Public API will not returned as required.   
        /// </summary>
        public Nullable<int> ProductPlatformId { get; set; }

    }
}
