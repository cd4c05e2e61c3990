using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// Cart item identified by an existing license key. Only Years and Keycode carry [Required].
    /// LicenseSeats and LicenseCategoryName are optional here, unlike in the attribute-based item,
    /// even though the Keycode summary describes them as sent with the key.
    /// </summary>
    public class CreateCartRequestItemsByLicenseKey
    {

        #region Required Properties


        /// <summary>
        /// Indicates the term, in years, for multi-year  = product subscriptions (e.g., 2, 3 or more).  Applicable to new purchases or upgrades.
        /// </summary>
        [Required]
        public string Years { get; set; }


        /// <summary>
        /// Flag to indicate if the items are traded in or not
        /// </summary>
        public Nullable<int> LicenseKeycodeTypeId { get; set; }

        /// <summary>
        /// Determines whether a customer will be a part of a reseller or self-resell class.
        /// </summary>
        public Nullable<int> ItemHierarchyId { get; set; }

        /// <summary>
        /// The expiration data of the existing product
        /// </summary>
        public Nullable<DateTime> ExpirationDate { get; set; }

        /// <summary>
        /// Standardized External "Line Code" representing the item's attributes for a specific product, platform, seats, length, etc. Required when LicenseCategoryName and LicenseSeats are not passed.
        /// </summary>
        public string VendorOrderItemCode { get; set; }

        /// <summary>
        /// Dependent on the CartItemTypeId.  When CartItemTypeId is 409, this field must be set to the CartItemParentId.
        /// </summary>
        public Nullable<int> CartItemBundleId { get; set; }

        /// <summary>
        /// Valid only if the item category supports usage based licensing
        /// </summary>
        public Nullable<int> LicenseAttributeValue { get; set; }

        /// <summary>
        /// Valid only if the item category supports usage based licensing
        /// </summary>
        public Nullable<int> UsagePricingModelId { get; set; }

        /// <summary>
        /// Has no description. It is an optional int, so leaving it null is different from sending
        /// zero.
        /// </summary>
        public Nullable<int> VaultId { get; set; }

        /// <summary>
        /// Specifies the product's platform.  For active platforms, call the Platform service.  Applicable in conjunction with the LicenseCategoryName and LicenseSeats for a specified product.
        /// </summary>
        public Nullable<int> ProductPlatformId { get; set; }

        /// <summary>
        /// Has no description. Optional and nullable, the same as in the attribute-based item.
        /// </summary>
        public Nullable<int> RetentionModelId { get; set; }

        /// <summary>
        /// Flag to identify the item with
        /// </summary>
        public Nullable<int> ProductPricingLevelId { get; set; }


        /// <summary>
        /// Identifies the number of seats that the customer has identified they need for the product.  Each count must also be equaled to a seat value associated with a category display name.
        /// </summary>
        public Nullable<int> LicenseSeats { get; set; }


        /// <summary>
        /// The license category name is an identifier previously associated with a product, category, and seat number. This is a means to look up a valid product offering for the customer.  
        /// </summary>
        public string LicenseCategoryName { get; set; }

        /// <summary>
        /// A unique alphanumeric string used to restrict the use of Belnetia software to authorized users. Request includes license key + LicenseCategoryName + LicenseSeats to establish the Entitlement in creating a License. If an Entitlement already exists for that License, the new Entitlement will be appended to the existing License. If the product has the inheritance flag set to “yes” for the given attribute, then the License Attributes set on the Entitlement will be set on License level if LicenseAttributeId on the License is NULL. If the inheritance flag is set to “no” - chosen LicenseAttribute(s) will be applied to the Entitlement only
        /// </summary>       
        [Required]
        public string Keycode { get; set; }


        #endregion

        /// <summary>
        /// Leaves Keycode and Years null, so validation fails until both are assigned.
        /// </summary>
        public CreateCartRequestItemsByLicenseKey()
        {
        }
    }
}
