/*
 * Policies of a site with a count and a top-level Deleted flag. The policy collection starts as an
 * empty list.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSitePoliciesResponse : UnityAPIResponse
    {
        public int TotalCount {
            get;
            private set;
        }

        /// <summary>
        /// A plain bool, so an absent value reads false.
        /// </summary>
        public bool Deleted {
            get;
            private set;
        }

        public IEnumerable<GetSitePoliciesResponsePolicy> Policies {
            get;
            private set;
        } = new List<GetSitePoliciesResponsePolicy>();
    }
}
