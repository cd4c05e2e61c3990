/*
 * One module change for a site edit; Type, LicenseType and Enable are all required.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class EditSiteRequestModule
    {
        [Required]
        public string Type { get; set; }

        [Required]
        public string LicenseType { get; set; }

        /// <summary>
        /// Nullable so that Required can reject a missing value; a plain bool would always pass.
        /// </summary>
        [Required]
        public bool? Enable { get; set; }
    }
}
