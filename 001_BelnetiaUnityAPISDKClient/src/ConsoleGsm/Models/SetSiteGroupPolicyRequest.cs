/*
 * Request model that gives a site group a policy, with the GSM key, site ID, group ID and policy
 * ID all required.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class SetSiteGroupPolicyRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
        [Required]
        public string SiteId { get; set; }
        [Required]
        public string GroupId { get; set; }
        [Required]
        public string PolicyId { get; set; }
    }
}
