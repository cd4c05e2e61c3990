/*
 * Request model for creating a site group. GsmKey, SiteId, GroupName and GroupDescription are
 * required. PolicyId has no Required attribute and may stay null.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class CreateSiteGroupRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }

        [Required]
        public string GroupName { get; set; }

        [Required]
        public string GroupDescription { get; set; }

        public string PolicyId { get; set; }
    }
}
