using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Seats is nullable so that [Required] catches omission; the documented non-negative rule is
    /// not checked.
    /// </summary>
    public class CreateTrialLicensesRequestModule
    {
        ///  <summary>
        /// Belnetia's code for the add-on module (e.g. DPL or TI2020).
        /// </summary>
        [Required]
        public string Code { get; set; }

        ///  <summary>
        /// The module.seats quantity to assign to the account. [non-negative]
        /// </summary>
        [Required]
        public int? Seats { get; set; }
    }
}
