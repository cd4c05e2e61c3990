/*
 * Describes one child license: its id and keycode, device counts, an optional effective date,
 * company name, trial flag and its modules.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class GetChildLicensesByKeycodeResponseChildLicense
    {
        public int LicenseId { get; private set; }
        public string Keycode { get; private set; }
        public int TotalDevices { get; private set; }
        public int Devices { get; private set; }
        public int DeactivatedDevices { get; private set; }
        /// <summary>
        /// Nullable, so an absent date stays null instead of falling back to DateTime.MinValue.
        /// </summary>
        public DateTime? EffectiveDate { get; private set; }
        public string CompanyName { get; private set; }
        public bool IsTrial { get; private set; }
        /// <summary>
        /// Defaults to an empty list, and the setters are private, so callers can read these values
        /// but not assign them.
        /// </summary>
        public IEnumerable<GetChildLicensesByKeycodeResponseChildLicenseModule> Modules { get; private set; } = new List<GetChildLicensesByKeycodeResponseChildLicenseModule>();
    }
}
