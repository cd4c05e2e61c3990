/*
 * Sites listed under a key, with account-wide totals. Setters are private, so callers only read
 * it.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSitesResponse : UnityAPIResponse
    {
        /// <summary>
        /// These totals are non-nullable ints, so a total never set reads 0, the same as a real
        /// zero.
        /// </summary>
        public int TotalSeatsAllowed {
            get;
            private set;
        }

        public string ParentDescription {
            get;
            private set;
        }

        public int SumTotalDevices {
            get;
            private set;
        }

        public int SumTotalDevicesAllowed {
            get;
            private set;
        }

        public int SumTotalDevicesNotTrial {
            get;
            private set;
        }

        public int SumTotalMobileDevicesAllowed {
            get;
            private set;
        }

        public int TotalCount {
            get;
            private set;
        }

        /// <summary>
        /// Starts empty, so a fresh instance enumerates nothing instead of null.
        /// </summary>
        public IEnumerable<GetSitesResponseSite> Sites {
            get;
            private set;
        } = new List<GetSitesResponseSite>();
    }
}
