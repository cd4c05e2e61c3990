/*
 * Holds the DNSP status results as read-only properties, along with the continuation values and
 * count that the service returns with them.
 */
using System.Collections.Generic;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models
{
    public class GetGsmDnspEndpointsStatusResponse : UnityAPIResponse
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

        public IEnumerable<GetGsmDnspEndpointsStatusResponseQueryResult> QueryResults
        {
            get;
            // Starts as an empty list, so enumerating it when no results were assigned yields
            // nothing instead of throwing a NullReferenceException.
            private set;
        } = new List<GetGsmDnspEndpointsStatusResponseQueryResult>();
    }
}
