/*
 * Holds the inputs for the full GSM endpoint status query. KeyCode fills the URL path, and each
 * optional value that is set becomes a query parameter; ReturnedInfo is sent only by this query.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models
{
    public class GetGsmEndpointsStatusRequest : UnityAPIRequest
    {
        /// <summary>
        /// Validation rejects a KeyCode that is null, empty or only whitespace.
        /// </summary>
        [Required]
        public string KeyCode
        {
            get;
            set;
        }

        public string MachineId
        {
            get;
            set;
        }

        public string ReturnedInfo
        {
            get;
            set;
        }

        public DateTime? ModifiedSince
        {
            get;
            set;
        }

        public int? BatchSize
        {
            get;
            set;
        }

        public string Continuation
        {
            get;
            set;
        }
    }
}
