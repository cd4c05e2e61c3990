/*
 * Request to edit a site group located by the required GsmKey, SiteId and GroupId; every other
 * field is optional.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class EditSiteGroupRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }

        [Required]
        public string GroupId { get; set; }

        /// <summary>
        /// Nullable, so leaving Inheritance unset is distinct from sending 0.
        /// </summary>
        public int? Inheritance { get; set; }

        public string GroupName { get; set; }

        public string GroupDescription { get; set; }

        public string PolicyId { get; set; }
    }
}
