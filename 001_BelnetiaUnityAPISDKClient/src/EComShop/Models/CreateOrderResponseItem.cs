/*
 * One ordered line, holding the license category, seats, quantity, unit price and product text. It
 * also carries Id and name pairs for usage model, vault, platform, retention and pricing level,
 * all read-only from outside.
 */
using System;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CreateOrderResponseItem
    {
        public string LicenseCategoryName { get; private set; }

        /// <summary>
        /// This value is held as a string here, unlike the nullable int of the same name on the
        /// cart types. Comparing the two needs a conversion.
        /// </summary>
        public string LicenseKeycodeTypeId { get; private set; }

        /// <summary>
        /// Seats, ItemBundleId and KeyCode are spelled differently from LicenseSeats,
        /// CartItemBundleId and Keycode on CreateCartResponseItem.
        /// </summary>
        public Nullable<int> Seats { get; private set; }

        public Nullable<int> Quantity { get; private set; }

        /// <summary>
        /// An order item gives only a unit price, with no subtotal and no Fmt string.
        /// </summary>
        public Nullable<float> UnitPrice { get; private set; }

        public Nullable<int> ItemHierarchyId { get; private set; }

        public Nullable<int> ItemBundleId { get; private set; }

        public string KeyCode { get; private set; }

        public string ProductDescription { get; private set; }

        public string ProductTypeDescription { get; private set; }

        public Nullable<int> LicenseAttributeValue { get; private set; }

        public string LicenseAttributeValueDescription { get; private set; }

        public string LicenseAttributeDescription { get; private set; }

        public Nullable<int> UsagePricingModelId { get; private set; }

        public string UsagePricingModelName { get; private set; }

        public Nullable<int> VaultId { get; private set; }

        public string VaultName { get; private set; }

        public Nullable<int> ProductPlatformId { get; private set; }

        public string ProductPlatformName { get; private set; }

        public Nullable<int> RetentionModelId { get; private set; }

        public string RetentionModelName { get; private set; }

        public Nullable<int> ProductPricingLevelId { get; private set; }

        public string ProductPricingLevelDescription { get; private set; }
    }
}
