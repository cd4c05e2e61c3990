/*
 * Result of a single-policy lookup, still shaped as a collection with a count and a Deleted flag.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSitePolicyResponse : UnityAPIResponse
    {
        /// <summary>
        /// Empty by default, so a fresh instance enumerates nothing.
        /// </summary>
        public IEnumerable<GetSitePolicyResponsePolicy> Policies {
            get;
            private set;
        } = new List<GetSitePolicyResponsePolicy>();

        public int TotalCount {
            get;
            private set;
        }

        public bool Deleted {
            get;
            private set;
        }
    }
}
