/*
 * Request to delete one mapping, addressed by GsmKey, SiteId and MappingId; all three are
 * required.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class DeleteSiteDnspPolicyMappingRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }

        [Required]
        public string MappingId { get; set; }
    }
}
