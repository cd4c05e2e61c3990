/*
 * One module entry in an order item, given by its code and seat count.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class UpdateLicenseByKeycodeRequestOrderItemModule
    {
        [Required]
        public string Code { get; set; }
        /// <summary>
        /// Nullable, so an unset seat count fails Required instead of passing as 0.
        /// </summary>
        [Required]
        public int? Seats { get; set; }
    }
}
