/*
 * Holds the full GSM status results as read-only properties, along with the continuation values
 * and count returned with them.
 */
using System.Collections.Generic;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models
{
    public class GetGsmEndpointsStatusResponse : UnityAPIResponse
    {
        public string ContinuationToken
        {
            get;
            private set;
        }

        public string ContinuationURI
        {
            get;
            private set;
        }

        public int Count
        {
            get;
            private set;
        }

        public IEnumerable<GetGsmEndpointsStatusResponseQueryResult> QueryResults
        {
            get;
            // Initialized to an empty list, so callers can enumerate it without a null check when
            // nothing was assigned.
            private set;
        } = new List<GetGsmEndpointsStatusResponseQueryResult>();
    }
}
