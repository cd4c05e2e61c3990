/*
 * Lookup result holding account-wide totals and the matching sites. Setters are private, so
 * callers only read it.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class LookupSiteResponse : UnityAPIResponse
    {
        /// <summary>
        /// These totals are non-nullable ints, so any value never set reads 0, the same as a
        /// genuine zero.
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
        /// Starts as an empty list, so a lookup result with no sites set enumerates nothing instead
        /// of null.
        /// </summary>
        public IEnumerable<LookupSiteResponseSite> Sites {
            get;
            private set;
        } = new List<LookupSiteResponseSite>();
    }
}
