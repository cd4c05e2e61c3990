using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// Item for a cart built from license attributes. Years, LicenseSeats and LicenseCategoryName
    /// carry [Required], so DataAnnotations validation fails while any of them is null. Years is a
    /// string, so an empty value is not rejected by the type itself.
    /// </summary>
    public class CreateCartRequestItemsByAttribute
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
        /// Has no description. Shares its name with the vault fields on the response types, which
        /// carry both an id and a name.
        /// </summary>
        public Nullable<int> VaultId { get; set; }

        /// <summary>
        /// Specifies the product's platform.  For active platforms, call the Platform service.  Applicable in conjunction with the LicenseCategoryName and LicenseSeats for a specified product.
        /// </summary>
        public Nullable<int> ProductPlatformId { get; set; }

        /// <summary>
        /// Has no description. Left null when not set, like every other Nullable field here.
        /// </summary>
        public Nullable<int> RetentionModelId { get; set; }

        /// <summary>
        /// Flag to identify the item with
        /// </summary>
        public Nullable<int> ProductPricingLevelId { get; set; }


        /// <summary>
        /// Identifies the number of seats that the customer has identified they need for the product.  Each count must also be equaled to a seat value associated with a category display name.
        /// </summary>
        [Required]
        public Nullable<int> LicenseSeats { get; set; }


        /// <summary>
        /// The license category name is an identifier previously associated with a product, category, and seat number. This is a means to look up a valid product offering for the customer.  
        /// </summary>
        [Required]
        public string LicenseCategoryName { get; set; }


        #endregion

        /// <summary>
        /// Leaves every property at its default, so required strings and seats start as null and
        /// fail validation until they are set.
        /// </summary>
        public CreateCartRequestItemsByAttribute()
        {
        }
    }
}
