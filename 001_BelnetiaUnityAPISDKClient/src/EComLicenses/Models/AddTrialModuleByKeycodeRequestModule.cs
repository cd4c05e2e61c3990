using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Seats is nullable so that [Required] can detect an omitted value; a plain int would always
    /// default to 0 and pass.
    /// </summary>
    public class AddTrialModuleByKeycodeRequestModule
    {
        ///  <summary>
        /// Module Code.
        /// </summary>
        [Required]
        public string Code { get; set; }

        ///  <summary>
        /// Seat count for the module. This count cannot be larger than initial license seat count.
        /// </summary>
        [Required]
        public int? Seats { get; set; }
    }
}
