/*
 * Request model that carries a GsmKey and a SiteId, both marked required, for converting a site
 * trial.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class ConvertSiteTrialRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }
    }
}
