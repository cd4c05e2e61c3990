using System;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Module entry from the trial response; its dates may be null.
    /// </summary>
    public class CreateTrialLicensesResponseLicenseModule
    {
        ///  <summary>
        /// The module.seats quantity assigned to the provisioned account. [non-negative]
        /// </summary>
        public int Seats { get; private set; }

        ///  <summary>
        /// The module.name of the product assigned
        /// </summary>
        public string Name { get; private set; }

        ///  <summary>
        /// Belnetia's identifer for the product and assigned to the provisioned account. (e.g. SBMG0R43420)
        /// </summary>
        public string Code { get; private set; }

        ///  <summary>
        /// Currently this value is always 'regular' since we are only recording information about the active license. This may change in the future.
        /// </summary>
        public string LicenseType { get; private set; }

        ///  <summary>
        /// The module license start date. If no module specific start date is specified this will be the same as the license start date.
        /// </summary>
        public DateTime? StartDate { get; private set; }

        ///  <summary>
        /// The module license expiration date. If no module specific expiration date is specified this will be the same as the license expiration date.
        /// </summary>
        public DateTime? ExpirationDate { get; private set; }
    }
}
