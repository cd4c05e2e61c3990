using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Both properties must be non-null for ValidateModel to pass. An empty Modules list still
    /// passes [Required].
    /// </summary>
    public class AddTrialModuleByKeycodeRequest : UnityAPIRequest
    {
        ///  <summary>
        /// Unity Keycode for which to add a module.
        /// </summary>
        [Required]
        public string Keycode { get; set; }

        ///  <summary>
        /// List of trial modules to add to the license.
        /// </summary>
        [Required]
        public IEnumerable<AddTrialModuleByKeycodeRequestModule> Modules { get; set; }
    }
}
