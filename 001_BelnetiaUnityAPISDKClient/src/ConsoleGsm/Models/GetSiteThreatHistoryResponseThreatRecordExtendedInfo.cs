/*
 * Read-only extended details for one site threat record. Every member has a private setter, so
 * callers outside the class cannot alter it.
 */
using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteThreatHistoryResponseThreatRecordExtendedInfo
    {
        /// <summary>
        /// Long values such as this one and FileSize read 0 when never set, the same as a reported
        /// zero.
        /// </summary>
        public long DwellTime {
            get;
            private set;
        }

        public string FileMD5 {
            get;
            private set;
        }

        public long FileSize {
            get;
            private set;
        }

        public string UserName {
            get;
            private set;
        }

        public string IPAddress {
            get;
            private set;
        }

        /// <summary>
        /// A free string; no allowed values are checked here.
        /// </summary>
        public string Determination {
            get;
            private set;
        }

        public string FileVendor {
            get;
            private set;
        }

        public string FileProduct {
            get;
            private set;
        }

        public string FileVersion {
            get;
            private set;
        }
    }
}
