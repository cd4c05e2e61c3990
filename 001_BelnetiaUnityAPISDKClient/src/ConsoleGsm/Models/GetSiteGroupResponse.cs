/*
 * Result for one group lookup: a count plus a group collection that starts empty, so it is never
 * null on a fresh instance.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupResponse : UnityAPIResponse
    {
        public int TotalCount {
            get;
            private set;
        }

        public IEnumerable<GetSiteGroupResponseGroup> Groups {
            get;
            private set;
        } = new List<GetSiteGroupResponseGroup>();
    }
}
