/*
 * One child license, carrying its own keycode and a parent keycode. It also holds a string-keyed
 * profile dictionary that starts empty.
 */
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductChildLicensesResponseChildLicense
    {
        /// <summary>
        /// LicenseId is nullable, so a child without one reads as null.
        /// </summary>
        public int? LicenseId { get; private set; }
        public string Keycode { get; private set; }
        public string ParentKeycode { get; private set; }
        public string SiteName { get; private set; }
        public IDictionary<string, GetProductChildLicensesResponseChildLicenseChildLicenseProfile> ChildLicenseProfile { get; private set; } = new Dictionary<string, GetProductChildLicensesResponseChildLicenseChildLicenseProfile>();
    }
}
