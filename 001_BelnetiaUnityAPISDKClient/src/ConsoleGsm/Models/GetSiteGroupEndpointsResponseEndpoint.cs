/*
 * Read-only snapshot of one endpoint as listed for a group: identity, group and policy links,
 * agent and licence state, network and directory details, and timestamps. Every setter is private,
 * so code outside the class only reads it. Non-nullable flags such as Expired, VM, Mac,
 * InfectedNow and Deactivated read false when never set, so a missing value looks the same as a
 * reported false. Nullable counts and dates read null instead.
 */
using System;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupEndpointsResponseEndpoint
    {
        /// <summary>
        /// Nullable, so an absent value reads null rather than 0.
        /// </summary>
        public int? Seq {
            get;
            private set;
        }

        public string EndpointId {
            get;
            private set;
        }

        public string HostName {
            get;
            private set;
        }

        public string GroupName {
            get;
            private set;
        }

        public DateTime? FirstSeen {
            get;
            private set;
        }

        public DateTime? LastSeen {
            get;
            private set;
        }

        public string AgentVersion {
            get;
            private set;
        }

        public string LicenseKey {
            get;
            private set;
        }

        public bool Expired {
            get;
            private set;
        }

        public string LastChangesUserId {
            get;
            private set;
        }

        public string MachineId {
            get;
            private set;
        }

        public string PolicyId {
            get;
            private set;
        }

        public bool VM {
            get;
            private set;
        }

        public string AgentLanguage {
            get;
            private set;
        }

        public string FriendlyPCName {
            get;
            private set;
        }

        public string GroupId {
            get;
            private set;
        }

        public string PolicyName {
            get;
            private set;
        }

        /// <summary>
        /// Nullable, so null is distinct from any date, while InfectedNow below is a plain bool.
        /// </summary>
        public DateTime? LastInfected {
            get;
            private set;
        }

        public bool InfectedNow {
            get;
            private set;
        }

        /// <summary>
        /// NumUsers and MaxUsers are both nullable, and nothing here checks that one does not
        /// exceed the other.
        /// </summary>
        public int? NumUsers {
            get;
            private set;
        }

        public int? MaxUsers {
            get;
            private set;
        }

        /// <summary>
        /// Kept as a string; nothing here parses or checks the address.
        /// </summary>
        public string InternalIP {
            get;
            private set;
        }

        public string MACAddress {
            get;
            private set;
        }

        public string ADDomain {
            get;
            private set;
        }

        public string ADOU {
            get;
            private set;
        }

        public string Workgroup {
            get;
            private set;
        }

        public string CurrentUser {
            get;
            private set;
        }

        public bool Mac {
            get;
            private set;
        }

        public string WindowsFullOS {
            get;
            private set;
        }

        public string LastPublicIP {
            get;
            private set;
        }

        public bool Deactivated {
            get;
            private set;
        }

        /// <summary>
        /// Kept as a string, so compare or sort it as text unless it is converted first.
        /// </summary>
        public string LastScanSeq {
            get;
            private set;
        }

        public DateTime? ModifiedDate {
            get;
            private set;
        }
    }
}
