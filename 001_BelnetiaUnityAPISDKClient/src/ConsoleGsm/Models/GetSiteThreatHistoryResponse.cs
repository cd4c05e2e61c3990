/*
 * One page of site threat records. It echoes the date window and paging and flags whether more
 * records exist.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteThreatHistoryResponse : UnityAPIResponse
    {
        /// <summary>
        /// Nullable, so an absent flag reads null rather than false.
        /// </summary>
        public bool? MoreAvailable {
            get;
            private set;
        }

        /// <summary>
        /// Not nullable, so when unset it holds DateTime.MinValue.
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
        /// Starts empty, so a fresh instance enumerates nothing.
        /// </summary>
        public IEnumerable<GetSiteThreatHistoryResponseThreatRecord> ThreatRecords {
            get;
            private set;
        } = new List<GetSiteThreatHistoryResponseThreatRecord>();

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
