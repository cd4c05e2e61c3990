/*
 * Lists every site under a key. The single key is required, so validation rejects null, empty or
 * whitespace strings.
 */
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSitesRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey {
            get;
            set;
        }
    }
}
