/*
 * Read-only model of one cart line from the shop API. Almost every value is nullable, so a field
 * the response leaves out reads as null rather than zero. Callers can read but not assign any
 * property, since each setter is private.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetCartResponseItem
    {
        public int? CartOrderItemId { get; private set; }
        public int? LineItem { get; private set; }
        public int? Quantity { get; private set; }
        /// <summary>
        /// Years is text here, unlike the integer counts around it, so parse it before doing
        /// arithmetic with it.
        /// </summary>
        public string Years { get; private set; }
        /// <summary>
        /// Each price or amount comes as a nullable float paired with a matching Fmt string.
        /// Nothing here derives one from the other, so they are read independently.
        /// </summary>
        public float? ListPrice { get; private set; }
        public string ListPriceFmt { get; private set; }
        public float? UnitPrice { get; private set; }
        public string UnitPriceFmt { get; private set; }
        public float? SubTotalAmount { get; private set; }
        public string SubTotalAmountFmt { get; private set; }
        public float? SubTotalListAmount { get; private set; }
        public string SubTotalListAmountFmt { get; private set; }
        public int? ProductId { get; private set; }
        public string ProductDescription { get; private set; }
        public int? ProductTypeId { get; private set; }
        public string ProductTypeDescription { get; private set; }
        public int? LicenseKeycodeTypeId { get; private set; }
        public string LicenseCategoryName { get; private set; }
        public string LicenseCategoryDescription { get; private set; }
        public string ProductFamilyDescription { get; private set; }
        /// <summary>
        /// Both dates are nullable, so an item with no start or expiration date reads as null here.
        /// </summary>
        public DateTime? StartDate { get; private set; }
        public DateTime? ExpirationDate { get; private set; }
        public int? CartItemBundleId { get; private set; }
        public int? ItemHierarchyId { get; private set; }
        public int? DependentCartOrderItemId { get; private set; }
        public string Keycode { get; private set; }
        public int? LicenseAttributeValue { get; private set; }
        public string LicenseAttributeValueDescription { get; private set; }
        public int? UsagePricingModelId { get; private set; }
        public string UsagePricingModelName { get; private set; }
        public string VendorOrderItemCode { get; private set; }
        public int? OrderItemUpdateTypeId { get; private set; }
        public int? LicenseSeats { get; private set; }
        public int? VaultId { get; private set; }
        public string VaultName { get; private set; }
        public int? ProductPlatformId { get; private set; }
        public string ProductPlatformName { get; private set; }
        public int? RetentionModelId { get; private set; }
        public string RetentionModelName { get; private set; }
        public int? ProductPricingLevelId { get; private set; }
        public string ProductPricingLevelDescription { get; private set; }
        /// <summary>
        /// Starts as an empty string-keyed dictionary, so a line with no license profile entries
        /// reads as empty instead of null.
        /// </summary>
        public IDictionary<string, GetCartResponseItemLicenseProfile> LicenseProfile { get; private set; } = new Dictionary<string, GetCartResponseItemLicenseProfile>();
    }
}
