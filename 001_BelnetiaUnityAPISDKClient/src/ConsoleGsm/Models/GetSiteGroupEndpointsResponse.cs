/*
 * One page of endpoints for a group, with the page number and size alongside an optional total
 * count.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupEndpointsResponse : UnityAPIResponse
    {
        public int? TotalAvailable {
            get;
            private set;
        }

        /// <summary>
        /// Initialised to an empty list, so enumeration is safe on an instance whose value was
        /// never replaced.
        /// </summary>
        public IEnumerable<GetSiteGroupEndpointsResponseEndpoint> Endpoints {
            get;
            private set;
        } = new List<GetSiteGroupEndpointsResponseEndpoint>();

        public int? PageNr {
            get;
            private set;
        }

        public int? PageSize {
            get;
            private set;
        }
    }
}
