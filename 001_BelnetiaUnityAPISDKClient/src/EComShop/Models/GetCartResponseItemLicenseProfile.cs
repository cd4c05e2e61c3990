/*
 * License profile used as a value in a cart item's LicenseProfile dictionary. It repeats many of
 * the item's license, usage, vault, platform and retention fields. Every value is nullable or text
 * and read-only to callers.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetCartResponseItemLicenseProfile
    {
        public string LicenseCategoryName { get; private set; }
        public string LicenseCategoryDescription { get; private set; }
        /// <summary>
        /// Seats, keycode type and attribute value are nullable ints, so a missing value reads as
        /// null, not 0.
        /// </summary>
        public int? LicenseSeats { get; private set; }
        public int? LicenseKeycodeTypeId { get; private set; }
        public DateTime? StartDate { get; private set; }
        public DateTime? ExpirationDate { get; private set; }
        public int? LicenseAttributeValue { get; private set; }
        public string LicenseAttributeValueDescription { get; private set; }
        public string LicenseAttributeDescription { get; private set; }
        public string CategoryTypeName { get; private set; }
        public int? ItemHierarchyId { get; private set; }
        public string ItemHierarchyName { get; private set; }
        public int? LicenseStatusId { get; private set; }
        public string LicenseStatusDescription { get; private set; }
        public int? UsagePricingModelId { get; private set; }
        public string UsagePricingModelName { get; private set; }
        public int? UsageCheckDay { get; private set; }
        public int? VaultId { get; private set; }
        public string VaultName { get; private set; }
        public int? ProductPlatformId { get; private set; }
        public string ProductPlatformName { get; private set; }
        public int? RetentionModelId { get; private set; }
        public string RetentionModelName { get; private set; }
        /// <summary>
        /// Vaults starts as an empty list, so a profile listing no vaults gives an empty sequence
        /// rather than null.
        /// </summary>
        public IEnumerable<GetCartResponseItemLicenseProfileVault> Vaults { get; private set; } = new List<GetCartResponseItemLicenseProfileVault>();
    }
}
