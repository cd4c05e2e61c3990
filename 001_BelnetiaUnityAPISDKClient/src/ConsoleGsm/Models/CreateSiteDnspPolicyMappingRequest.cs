namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Only the two ids are required; a null Type, Value or DNSPolicyId means that field is left
    /// out. The service picks the new mapping's id.
    /// </summary>
    public class CreateSiteDnspPolicyMappingRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }

        public string Type { get; set; }

        public string Value { get; set; }

        public string DNSPolicyId { get; set; }
    }
}
