/*
 * Describes one endpoint's DNSP status. Every property has a public getter and a private setter,
 * so callers can read the values but not change them.
 */
using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models
{
    public class GetGsmDnspEndpointsStatusResponseQueryResult
    {
        public string HostName
        {
            get;
            private set;
        }

        /// <summary>
        /// A plain bool, so an unset value and an explicit false look the same.
        /// </summary>
        public bool IsVirtualMachine
        {
            get;
            private set;
        }

        public string DNSAgentStatus
        {
            get;
            private set;
        }

        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue, whereas UninstalledDate,
        /// LastSeenDate and LastModifiedDate read as null.
        /// </summary>
        public DateTime InstalledDate
        {
            get;
            private set;
        }

        public DateTime? UninstalledDate
        {
            get;
            private set;
        }

        public string AgentVersion
        {
            get;
            private set;
        }

        public DateTime? LastSeenDate
        {
            get;
            private set;
        }

        public DateTime? LastModifiedDate
        {
            get;
            private set;
        }

        /// <summary>
        /// A long, so counts above int.MaxValue (2,147,483,647) still fit; it reads as 0 when
        /// unset.
        /// </summary>
        public long TrafficCountLast24Hours
        {
            get;
            private set;
        }

        public string DNSPolicyID
        {
            get;
            private set;
        }

        public string DNSPolicyName
        {
            get;
            private set;
        }

        public string MachineID
        {
            get;
            private set;
        }

        public string KC
        {
            get;
            private set;
        }

        public string MasterKC
        {
            get;
            private set;
        }
    }
}
