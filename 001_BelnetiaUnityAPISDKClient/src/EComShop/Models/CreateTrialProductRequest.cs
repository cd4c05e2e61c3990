using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// Starts a trial. LicenseSeats, LicenseCategoryName and CustomerEmail are required. The name
    /// and address fields are optional and not validated.
    /// </summary>
    public class CreateTrialProductRequest : UnityAPIRequest
    {
        /// <summary>
        /// Identifies the numer of seats that the customer has identified they need for the product.  Each count must also be equaled to a seat value associated with a category display name.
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
        /// Optional. Nullable, so it can be left unset.
        /// </summary>
        public Nullable<int> LicenseKeycodeTypeId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Address1 { get; set; }

        public string City { get; set; }

        public string PostalCode { get; set; }

        public string State { get; set; }

        public string Country { get; set; }

        /// <summary>
        /// Required only for presence. No format attribute is applied, so any non-empty string
        /// passes validation.
        /// </summary>
        [Required]
        public string CustomerEmail { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// The vendor's unique GUID identifying the reseller customer record.
        /// </summary>
        public string VendorCustomerCode { get; set; }

        /// <summary>
        /// Required when the LicenseCategoryName has attachment value type to Vault.
        /// </summary>
        public Nullable<int> VaultId { get; set; }

        /// <summary>
        /// Platform Id is applicable only for products and categories that includes a platform.
        /// </summary>
        public Nullable<int> ProductPlatformId { get; set; }

        /// <summary>
        /// Specifies module(s) to be used. Only includes the module information to be used for a product. Required when more than one module is applicable for a licensecategoryname which would be returned in the getProductFamily call. Other Public API will not returned as required.
        /// </summary>
        public IEnumerable<CreateTrialProductRequestModule> Modules { get; set; }

    }

}
