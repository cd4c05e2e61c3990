/*
 * Read-only record of one threat seen on an endpoint in a group. It holds first and last sighting
 * times and optional extended details.
 */
using System;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupThreatHistoryResponseThreatRecord
    {
        public string EndpointId {
            get;
            private set;
        }

        public string MachineId {
            get;
            private set;
        }

        public string HostName {
            get;
            private set;
        }

        public string FileName {
            get;
            private set;
        }

        public string PathName {
            get;
            private set;
        }

        public string MalwareGroup {
            get;
            private set;
        }

        /// <summary>
        /// FirstSeen and LastSeen are not nullable, so an unset value reads DateTime.MinValue.
        /// Nothing checks their order.
        /// </summary>
        public DateTime FirstSeen {
            get;
            private set;
        }

        public DateTime LastSeen {
            get;
            private set;
        }

        /// <summary>
        /// Not initialised, so it is null unless set; check it before reading its members.
        /// </summary>
        public GetSiteGroupThreatHistoryResponseThreatRecordExtendedInfo ExtendedInfo {
            get;
            private set;
        }
    }
}
