/*
 * Request model for creating a site. GsmKey, SiteName, Seats, Comments and Emails are required.
 * The other settings are optional and use nullable types, so an unset value differs from false or
 * zero.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class CreateSiteRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteName { get; set; }

        /// <summary>
        /// Nullable so that Required can reject a missing count; a plain int always holds a value
        /// and would pass.
        /// </summary>
        [Required]
        public int? Seats { get; set; }

        [Required]
        public string Comments { get; set; }

        public string BillingCycle { get; set; }

        public string BillingDate { get; set; }

        public bool? GlobalPolicies { get; set; }

        public bool? GlobalOverrides { get; set; }

        public string PolicyId { get; set; }

        [Required]
        public string Emails { get; set; }

        public bool? Trial { get; set; }

        public IEnumerable<CreateSiteRequestModule> Modules { get; set; }
    }
}
