using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// Result of adding trial modules; the setters are private and values arrive from JSON.
    /// </summary>
    public class AddTrialModuleResponse : UnityAPIResponse
    {
        public int? LicenseId { get; private set; }
        public string Keycode { get; private set; }
        public string ProductLineDescription { get; private set; }

        /// <remarks>
        /// The ParentLicenseId is only set for child products.
        /// </remarks>
        public int? ParentLicenseId { get; private set; }


        /// <remarks>
        /// The ParentKeycode is only set for child products.
        /// </remarks>
        public string ParentKeycode { get; private set; }

        /// <remarks>
        /// When none of the activations have happened, statuses will be INITIALIZED.
        /// Once one activation occurs, then all the others will update to ACTIVE
        /// </remarks>
        public int? ChildLicenseActivations { get; private set; }

        /// <summary>
        /// Nullable, so a date the service leaves out stays null rather than becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? PartnerStartDate { get; private set; }

        public AddTrialModuleResponseCustomer Customer { get; private set; }

        /// <summary>
        /// Keyed profile entries; starts as an empty dictionary, so it is empty rather than null
        /// when the reply has no profile.
        /// </summary>
        public IDictionary<string, AddTrialModuleResponseProfile> Profile { get; private set; }
            = new Dictionary<string, AddTrialModuleResponseProfile>();
    }
}
