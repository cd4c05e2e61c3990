/*
 * Licensing details for a trial, stored as the values of CreateTrialProductResponse.Profile under
 * string keys. Its fields match CreateCartResponseItemLicenseProfile one for one, but the two are
 * separate types and neither class defines a conversion to the other. A field added to one
 * therefore has to be added to the other by hand, and all setters are private.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// Contains information specific to the item licensing level data.
    /// </summary>
    public class CreateTrialProductResponseProfile
    {
        public string LicenseCategoryName { get; private set; }

        public string LicenseCategoryDescription { get; private set; }

        /// <summary>
        /// LicenseSeats and the other numeric fields are nullable, so a missing value reads as null
        /// rather than zero. Callers must test HasValue before using them in arithmetic.
        /// </summary>
        public Nullable<int> LicenseSeats { get; private set; }

        public Nullable<int> LicenseKeycodeTypeId { get; private set; }

        public Nullable<DateTime> StartDate { get; private set; }

        public Nullable<DateTime> ExpirationDate { get; private set; }

        public Nullable<int> LicenseAttributeValue { get; private set; }

        public string LicenseAttributeValueDescription { get; private set; }

        public string LicenseAttributeDescription { get; private set; }

        public string CategoryTypeName { get; private set; }

        public Nullable<int> ItemHierarchyId { get; private set; }

        public string ItemHierarchyName { get; private set; }

        /// <summary>
        /// LicenseStatusId is paired with LicenseStatusDescription, and neither is validated
        /// against the other here.
        /// </summary>
        public Nullable<int> LicenseStatusId { get; private set; }

        public string LicenseStatusDescription { get; private set; }

        public Nullable<int> UsagePricingModelId { get; private set; }

        public string UsagePricingModelName { get; private set; }

        /// <summary>
        /// UsageCheckDay is a plain nullable int, and this class enforces no range on it.
        /// </summary>
        public Nullable<int> UsageCheckDay { get; private set; }

        public Nullable<int> VaultId { get; private set; }

        public string VaultName { get; private set; }

        public Nullable<int> ProductPlatformId { get; private set; }

        public string ProductPlatformName { get; private set; }

        public Nullable<int> RetentionModelId { get; private set; }

        public string RetentionModelName { get; private set; }

        /// <summary>
        /// List of Data Vaults to be returned when the Item Category supports Vault selection.
        /// </summary>
        public IEnumerable<CreateTrialProductResponseProfileVault> Vaults { get; private set; } = new List<CreateTrialProductResponseProfileVault>();
    }
}
