/*
 * Request to edit a site. Only GsmKey and SiteId are required. Every other setting is optional and
 * uses nullable types, so unset fields differ from false or zero.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class EditSiteRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }

        public string SiteName { get; set; }

        public int? Seats { get; set; }

        public string Comments { get; set; }

        public string BillingCycle { get; set; }

        public string BillingDate { get; set; }

        public bool? GlobalPolicies { get; set; }

        public bool? GlobalOverrides { get; set; }

        public string PolicyId { get; set; }

        public string Emails { get; set; }

        /// <summary>
        /// Optional; each EditSiteRequestModule inside carries its own Required fields.
        /// </summary>
        public IEnumerable<EditSiteRequestModule> Modules { get; set; }
    }
}
