/*
 * Read-only holder for the extended details attached to one endpoint threat record. Every value
 * has a private setter, so code outside the class can read it but cannot change it after creation.
 */
using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteEndpointThreatHistoryResponseThreatRecordExtendedInfo
    {
        /// <summary>
        /// Stored as a long with no unit applied here. It reads 0 until set, which looks the same
        /// as a reported zero.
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
