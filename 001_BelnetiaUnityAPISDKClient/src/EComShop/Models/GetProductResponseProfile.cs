/*
 * One value in a product lookup's Profile dictionary. Its properties match the cart item license
 * profile in name and type, except that Vaults uses its own vault class with the same four fields.
 * Code reading one can therefore mirror the other. Every value is nullable or text and read-only
 * to callers.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductResponseProfile
    {
        public string LicenseCategoryName { get; private set; }
        public string LicenseCategoryDescription { get; private set; }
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
        /// <summary>
        /// Status id and description are separate values; nothing here keeps them in step.
        /// </summary>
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
        /// Vaults starts as an empty list, so a profile naming no vaults gives an empty sequence,
        /// not null.
        /// </summary>
        public IEnumerable<GetProductResponseProfileVault> Vaults { get; private set; } = new List<GetProductResponseProfileVault>();
    }
}
