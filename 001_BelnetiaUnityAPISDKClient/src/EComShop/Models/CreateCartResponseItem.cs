/*
 * One line of a created cart, carrying price figures, product and license identifiers and a
 * string-keyed set of license profiles. Setters are private, so callers can read every value but
 * change none.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CreateCartResponseItem
    {
        public Nullable<int> CartOrderItemId { get; private set; }

        public Nullable<int> LineItem { get; private set; }

        public Nullable<int> Quantity { get; private set; }

        /// <summary>
        /// Years is a string, as on the cart request types, so any numeric use of the term needs
        /// parsing first.
        /// </summary>
        public string Years { get; private set; }

        /// <summary>
        /// Prices and subtotals are nullable floats, each with a Fmt string beside it. The class
        /// does not compute SubTotalAmount from UnitPrice and Quantity or keep the two in step.
        /// </summary>
        public Nullable<float> ListPrice { get; private set; }

        public string ListPriceFmt { get; private set; }

        public Nullable<float> UnitPrice { get; private set; }

        public string UnitPriceFmt { get; private set; }

        public Nullable<float> SubTotalAmount { get; private set; }

        public string SubTotalAmountFmt { get; private set; }

        public Nullable<float> SubTotalListAmount { get; private set; }

        public string SubTotalListAmountFmt { get; private set; }

        public Nullable<int> ProductId { get; private set; }

        public string ProductDescription { get; private set; }

        public Nullable<int> ProductTypeId { get; private set; }

        public string ProductTypeDescription { get; private set; }

        /// <summary>
        /// LicenseProfile starts as an empty dictionary rather than null, so loops and key lookups
        /// work without a null check when no profile was set. No comparer is given, so string keys
        /// match case-sensitively.
        /// </summary>
        public IDictionary<string, CreateCartResponseItemLicenseProfile> LicenseProfile { get; private set; } = new Dictionary<string, CreateCartResponseItemLicenseProfile>();

        public Nullable<int> LicenseKeycodeTypeId { get; private set; }

        public string LicenseCategoryName { get; private set; }

        public string LicenseCategoryDescription { get; private set; }

        public string ProductFamilyDescription { get; private set; }

        public Nullable<DateTime> StartDate { get; private set; }

        public Nullable<DateTime> ExpirationDate { get; private set; }

        public Nullable<int> CartItemBundleId { get; private set; }

        public Nullable<int> ItemHierarchyId { get; private set; }

        public Nullable<int> DependentCartOrderItemId { get; private set; }

        public string Keycode { get; private set; }

        public Nullable<int> LicenseAttributeValue { get; private set; }

        public string LicenseAttributeValueDescription { get; private set; }

        public Nullable<int> UsagePricingModelId { get; private set; }

        public string UsagePricingModelName { get; private set; }

        /// <summary>
        /// From here on, most numeric identifiers come with a name or description string beside
        /// them, such as VaultId with VaultName. Nothing here checks that the two agree.
        /// </summary>
        public string VendorOrderItemCode { get; private set; }

        public Nullable<int> OrderItemUpdateTypeId { get; private set; }

        public Nullable<int> LicenseSeats { get; private set; }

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
