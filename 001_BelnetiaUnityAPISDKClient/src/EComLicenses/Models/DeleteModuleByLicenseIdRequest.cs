using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Both fields feed the DELETE path; LicenseId is nullable so that omission fails validation.
    /// </summary>
    public class DeleteModuleByLicenseIdRequest : UnityAPIRequest
    {
        ///  <summary>
        /// The license identifier.
        /// </summary>
        [Required]
        public Int64? LicenseId { get; set; }

        ///  <summary>
        /// The module identifier.
        /// </summary>
        [Required]
        public string Modulecode { get; set; }
    }
}
