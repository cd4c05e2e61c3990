/*
 * Describes one license profile in the dictionary returned when a trial module is added. It covers
 * license category, seats, dates, status, usage pricing, vault, platform and retention values.
 * Numeric and date fields are nullable, so a value the service leaves out reads as null rather
 * than zero. Private setters leave every value read-only to SDK callers.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class AddTrialModuleResponseProfile
    {
        public string LicenseCategoryName { get; private set; }
        public string LicenseCategoryDescription { get; private set; }
        public int? LicenseSeats { get; private set; }
        /// <summary>
        /// Most ids here pair with a name or description field beside them, such as LicenseStatusId
        /// with LicenseStatusDescription or UsagePricingModelId with UsagePricingModelName.
        /// </summary>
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

        /// <summary>
        /// Starts as an empty list, so a reply that leaves out vaults still gives an enumerable to
        /// loop over.
        /// </summary>
        public IEnumerable<AddTrialModuleResponseProfileVault> Vaults { get; private set; }
            = new List<AddTrialModuleResponseProfileVault>();

        /// <summary>
        /// A single vault id and name sit next to the Vaults list and are filled in separately from
        /// it.
        /// </summary>
        public int? VaultId { get; private set; }
        public string VaultName { get; private set; }

        /// <remarks>
        /// Generally used to indicate that a keycode can be used
        /// to request a platform's licensing services.
        /// </remarks>
        public int? ProductPlatformId { get; private set; }
        public string ProductPlatformName { get; private set; }

        /// <remarks>
        /// When requesting the Platform API's Licensing Backup and Services, 
        /// we can control retention of backup data.
        /// </remarks> 
        public int? RetentionModelId { get; private set; }
        public string RetentionModelName { get; private set; }
    }
}
