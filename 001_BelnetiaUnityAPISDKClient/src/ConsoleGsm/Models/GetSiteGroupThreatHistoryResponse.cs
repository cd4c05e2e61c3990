/*
 * One page of group threat records, with the date window and paging values echoed back.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupThreatHistoryResponse : UnityAPIResponse
    {
        /// <summary>
        /// Nullable, so null means the flag was absent, which is separate from false.
        /// </summary>
        public bool? MoreAvailable {
            get;
            private set;
        }

        /// <summary>
        /// Not nullable, so when never set it holds DateTime.MinValue, not null.
        /// </summary>
        public DateTime StartDate {
            get;
            private set;
        }

        public DateTime EndDate {
            get;
            private set;
        }

        /// <summary>
        /// Starts as an empty list, so an instance with no records set enumerates nothing.
        /// </summary>
        public IEnumerable<GetSiteGroupThreatHistoryResponseThreatRecord> ThreatRecords {
            get;
            private set;
        } = new List<GetSiteGroupThreatHistoryResponseThreatRecord>();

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
