using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// LicenseId is a nullable Int64 so that [Required] rejects an unset id rather than silently
    /// sending 0.
    /// </summary>
    public class AddTrialModuleByLicenseIdRequest : UnityAPIRequest
    {
        ///  <summary>
        /// Unity license Id for which to add a module.
        /// </summary>
        [Required]
        public Int64? LicenseId { get; set; }

        ///  <summary>
        /// List of modules to add to the license.
        /// </summary>
        [Required]
        public IEnumerable<AddTrialModuleByLicenseIdRequestModule> Modules { get; set; }
    }
}
