/*
 * Request to change one mapping. GsmKey, SiteId and MappingId locate it and are required. Type,
 * Value and DNSPolicyId are optional and may be null.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class EditSiteDnspPolicyMappingRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }

        [Required]
        public string MappingId { get; set; }

        public string Type { get; set; }

        public string Value { get; set; }

        public string DNSPolicyId { get; set; }
    }
}
