/*
 * Request to delete a site group by GsmKey, SiteId and GroupId, all required. NewGroupId is
 * optional and may stay null.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class DeleteSiteGroupRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }

        [Required]
        public string GroupId { get; set; }

        public string NewGroupId { get; set; }
    }
}
