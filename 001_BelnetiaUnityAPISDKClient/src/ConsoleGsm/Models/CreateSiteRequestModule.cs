/*
 * One module entry for a new site; both Type and LicenseType are required.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class CreateSiteRequestModule
    {
        [Required]
        public string Type { get; set; }

        [Required]
        public string LicenseType { get; set; }
    }
}
