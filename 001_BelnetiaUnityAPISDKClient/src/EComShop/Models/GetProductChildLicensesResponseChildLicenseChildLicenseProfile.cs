/*
 * Profile entry for a child license. It holds a smaller set of the category, date, hierarchy and
 * status fields found in the product profile, with no seats, usage, vault, platform or retention
 * data.
 */
using System;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductChildLicensesResponseChildLicenseChildLicenseProfile
    {
        public string LicenseCategoryName { get; private set; }
        public string LicenseCategoryDescription { get; private set; }
        public int? LicenseKeycodeTypeId { get; private set; }
        public DateTime? StartDate { get; private set; }
        public DateTime? ExpirationDate { get; private set; }
        public string CategoryTypeName { get; private set; }
        public int? ItemHierarchyId { get; private set; }
        public string ItemHierarchyName { get; private set; }
        public int? LicenseStatusId { get; private set; }
        public string LicenseStatusDescription { get; private set; }
    }
}
