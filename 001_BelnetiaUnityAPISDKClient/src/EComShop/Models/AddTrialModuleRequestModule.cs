using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// Only the category name is required; null optional values are left for the service to
    /// default.
    /// </summary>
    public class AddTrialModuleRequestModule
    {
        public int? LicenseSeats { get; set; }

        /// <summary>
        /// Required
        /// </summary>
        [Required]
        public string LicenseCategoryName { get; set; }

        public int? VaultId { get; set; }

        /// <remarks>
        /// Generally used to indicate that a keycode can be used
        /// to request a platform's licensing services.
        /// </remarks>
        public int? ProductPlatformId { get; set; }
    }
}
