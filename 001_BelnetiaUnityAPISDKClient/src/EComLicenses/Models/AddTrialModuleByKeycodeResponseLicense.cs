using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Properties have private setters and are filled by the response deserializer. LicenseId is an
    /// int here even though request models use Int64.
    /// </summary>
    public class AddTrialModuleByKeycodeResponseLicense
    {
        ///  <summary>
        /// Belnetia assigned license id for the provisioned license. (e.g. ABCD-1234-EFGH-5789-ABCD)
        /// </summary>
        public int LicenseId { get; private set; }

        ///  <summary>
        /// Unity assigned license key for the specified license id or serial number. (e.g. ABCD-1234-EFGH-5789-ABCD)
        /// </summary>
        public string Keycode { get; private set; }

        ///  <summary>
        /// The external account Id that is being provisioned.
        /// </summary>
        public string ExternalAccountId { get; private set; }

        ///  <summary>
        /// The total number of licensed seats.
        /// </summary>
        public int Seats { get; private set; }

        ///  <summary>
        /// The total number of seats which are currently in use.
        /// </summary>
        public int SeatsUsed { get; private set; }

        ///  <summary>
        /// The total number of licensed storage GB.
        /// </summary>
        public float StorageGb { get; private set; }

        ///  <summary>
        /// The license start date.
        /// </summary>
        public DateTime? StartDate { get; private set; }

        ///  <summary>
        /// The license expiration date.
        /// </summary>
        public DateTime? ExpirationDate { get; private set; }

        ///  <summary>
        /// List of modules associated with the license
        /// </summary>
        public IEnumerable<AddTrialModuleByKeycodeResponseLicenseModule> Modules { get; private set; } = new List<AddTrialModuleByKeycodeResponseLicenseModule>();
    }
}
