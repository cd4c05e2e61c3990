using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Seats is nullable so that [Required] can catch a missing count instead of accepting a
    /// default 0.
    /// </summary>
    public class AddTrialModuleByLicenseIdRequestModule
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
