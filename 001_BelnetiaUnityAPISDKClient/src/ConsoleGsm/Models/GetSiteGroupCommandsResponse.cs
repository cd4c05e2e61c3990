/*
 * One page of group commands. The total, page number and page size are nullable and read null when
 * absent.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupCommandsResponse : UnityAPIResponse
    {
        public int? TotalAvailable {
            get;
            private set;
        }

        /// <summary>
        /// Starts as an empty list, so a fresh instance enumerates nothing instead of throwing on
        /// null.
        /// </summary>
        public IEnumerable<GetSiteGroupCommandsResponseCommand> Commands {
            get;
            private set;
        } = new List<GetSiteGroupCommandsResponseCommand>();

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
