/*
 * Request model that puts endpoints into a target group. The GSM key, site ID and target group are
 * required, while the endpoints list, source group and inheritance are optional.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class SetSiteEndpointsGroupRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
        [Required]
        public string SiteId { get; set; }
        public string EndpointsList { get; set; }
        public string SourceGroupId { get; set; }
        [Required]
        public string TargetGroupId { get; set; }
        public int? Inheritance { get; set; }
    }
}
