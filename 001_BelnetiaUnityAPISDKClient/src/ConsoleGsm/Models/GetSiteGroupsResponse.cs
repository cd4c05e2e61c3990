/*
 * Groups of one site with a count. The group collection starts empty, so a fresh instance never
 * enumerates a null.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupsResponse : UnityAPIResponse
    {
        public int TotalCount {
            get;
            private set;
        }

        public IEnumerable<GetSiteGroupsResponseGroup> Groups {
            get;
            private set;
        } = new List<GetSiteGroupsResponseGroup>();
    }
}
