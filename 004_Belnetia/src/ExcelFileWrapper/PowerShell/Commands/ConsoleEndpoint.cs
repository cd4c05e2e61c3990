/*
 * Holds one endpoint record as plain settable properties with no logic; nullable members can stay
 * null when a value is absent.
 */
using System;

namespace Belnetia.ExcelFileWrapper.PowerShell.Commands
{
    public class ConsoleEndpoint
    {
        /// <summary>
        /// Non-nullable, so it reads 0 when never assigned, unlike Seq, which stays null.
        /// </summary>
        public int FirstSeenInRange { get; set; }
        public int? Seq { get; set; }
        public string EndpointId { get; set; }
        public string HostName { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// Dates are nullable DateTime, so a missing date stays null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? FirstSeen { get; set; }
        public DateTime? LastSeen { get; set; }
        public string AgentVersion { get; set; }
        public string LicenseKey { get; set; }
        /// <summary>
        /// Expired, VM, Mac and Deactivated are plain bools, so an unset value reads as false.
        /// </summary>
        public bool Expired { get; set; }
        public string LastChangesUserId { get; set; }
        public string MachineId { get; set; }
        public string PolicyId { get; set; }
        public bool VM { get; set; }
        public string AgentLanguage { get; set; }
        public string FriendlyPCName { get; set; }
        public string GroupId { get; set; }
        public string PolicyName { get; set; }
        public DateTime? LastInfected { get; set; }
        /// <summary>
        /// These counts are nullable, so null (never set) stays distinct from zero.
        /// </summary>
        public int? InfectedNow { get; set; }
        public int? NumUsers { get; set; }
        public int? MaxUsers { get; set; }
        public string InternalIP { get; set; }
        public string MACAddress { get; set; }
        public string ADDomain { get; set; }
        public string ADOU { get; set; }
        public string Workgroup { get; set; }
        public string CurrentUser { get; set; }
        public bool Mac { get; set; }
        public string WindowsFullOS { get; set; }
        public string LastPublicIP { get; set; }
        public bool Deactivated { get; set; }
        /// <summary>
        /// A string, unlike the int? Seq, so its value is kept as text.
        /// </summary>
        public string LastScanSeq { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
}
