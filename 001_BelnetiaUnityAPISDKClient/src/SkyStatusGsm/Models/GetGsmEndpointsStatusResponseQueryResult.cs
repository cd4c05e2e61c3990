/*
 * Models one endpoint in the full GSM status result as a root object plus seven group objects. The
 * root holds identity, network and sighting fields. BasicInfo, ExtendedInfo, TimesAndStats,
 * Scheduling, EnabledFeatures, SystemAnalyzer and OSAndVersions each hold one group of related
 * fields. All properties have public getters and private setters, so callers can only read them.
 * The group references have no initializer and start as null, so reading a nested value such as
 * BasicInfo.Managed needs a null check first.
 */
using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models
{
    /// <summary>
    /// Root record for one endpoint; it links to the seven group objects below and holds the
    /// identity, network and sighting fields directly.
    /// </summary>
    public class GetGsmEndpointsStatusResponseQueryResult
    {
        /// <summary>
        /// Null until set, like every group reference in this class, including the six that follow.
        /// </summary>
        public GetGsmEndpointsStatusResponseQueryResultBasicInfo BasicInfo
        {
            get;
            private set;
        }

        public GetGsmEndpointsStatusResponseQueryResultExtendedInfo ExtendedInfo
        {
            get;
            private set;
        }

        public GetGsmEndpointsStatusResponseQueryResultTimesAndStats TimesAndStats
        {
            get;
            private set;
        }

        public GetGsmEndpointsStatusResponseQueryResultScheduling Scheduling
        {
            get;
            private set;
        }

        public GetGsmEndpointsStatusResponseQueryResultEnabledFeatures EnabledFeatures
        {
            get;
            private set;
        }

        public GetGsmEndpointsStatusResponseQueryResultSystemAnalyzer SystemAnalyzer
        {
            get;
            private set;
        }

        public GetGsmEndpointsStatusResponseQueryResultOSAndVersions OSAndVersions
        {
            get;
            private set;
        }

        public string MasterKC
        {
            get;
            private set;
        }

        public string KC
        {
            get;
            private set;
        }

        public string MachineID
        {
            get;
            private set;
        }

        /// <summary>
        /// LastChanged, FirstSeen and LastSeen are nullable and read as null when absent, so a
        /// missing time is distinct from any real date.
        /// </summary>
        public DateTime? LastChanged
        {
            get;
            private set;
        }

        public string HostName
        {
            get;
            private set;
        }

        public string IPAddress
        {
            get;
            private set;
        }

        public string ClientVersion
        {
            get;
            private set;
        }

        public string OS
        {
            get;
            private set;
        }

        public DateTime? FirstSeen
        {
            get;
            private set;
        }

        public DateTime? LastSeen
        {
            get;
            private set;
        }

        /// <summary>
        /// A plain int, so an unset count reads as 0, the same as a reported 0.
        /// </summary>
        public int TimesSeen
        {
            get;
            private set;
        }

        /// <summary>
        /// Hidden and Deactivated are plain bools, so an unset value cannot be told apart from
        /// false.
        /// </summary>
        public bool Hidden
        {
            get;
            private set;
        }

        public bool Deactivated
        {
            get;
            private set;
        }

        public DateTime? ActivationStatusTime
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Summary group reached through BasicInfo. Its numeric fields default to 0 and its flags to
    /// false, while StatusRefreshTime is null when unset.
    /// </summary>
    public class GetGsmEndpointsStatusResponseQueryResultBasicInfo
    {
        public DateTime? StatusRefreshTime
        {
            get;
            private set;
        }

        public bool Managed
        {
            get;
            private set;
        }

        public string SKU
        {
            get;
            private set;
        }

        public int PartnerNumber
        {
            get;
            private set;
        }

        public string Version
        {
            get;
            private set;
        }

        /// <summary>
        /// Defaults to 0, and no code here ties it to the Infected or AttentionRequired flags.
        /// </summary>
        public int ActiveThreats
        {
            get;
            private set;
        }

        public string DeviceType
        {
            get;
            private set;
        }

        public bool AttentionRequired
        {
            get;
            private set;
        }

        public bool Infected
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Feature-state group reached through EnabledFeatures. Every feature is a bool except
    /// ScriptShieldStatus, which is a nullable int.
    /// </summary>
    public class GetGsmEndpointsStatusResponseQueryResultEnabledFeatures
    {
        public bool ProtectionEnabled
        {
            get;
            private set;
        }

        public bool RootkitShieldEnabled
        {
            get;
            private set;
        }

        public bool WebThreatShieldEnabled
        {
            get;
            private set;
        }

        public bool USBShieldEnabled
        {
            get;
            private set;
        }

        public bool OfflineShieldEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// A nullable int rather than a bool, so it can carry any integer status and reads as null
        /// when absent, unlike the bool flags around it.
        /// </summary>
        public int? ScriptShieldStatus
        {
            get;
            private set;
        }

        /// <summary>
        /// Independent of OSAndVersions.IsFirewallEnabled; nothing here keeps the two properties in
        /// agreement.
        /// </summary>
        public bool FirewallEnabled
        {
            get;
            private set;
        }

        public bool InfraredEnabled
        {
            get;
            private set;
        }

        public bool IDShieldEnabled
        {
            get;
            private set;
        }

        public bool PhishingShieldEnabled
        {
            get;
            private set;
        }

        public bool IsSilent
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Extended-state group reached through ExtendedInfo, covering install, expiry, infection and
    /// agent lifecycle fields.
    /// </summary>
    public class GetGsmEndpointsStatusResponseQueryResultExtendedInfo
    {
        public bool Uninstalled
        {
            get;
            private set;
        }

        public string Language
        {
            get;
            private set;
        }

        public bool IsExpired
        {
            get;
            private set;
        }

        /// <summary>
        /// A plain int, so 0 can mean either unset or reported as 0. IsExpired and ExpirationDate
        /// are separate values and are not derived from it.
        /// </summary>
        public int DaysRemaining
        {
            get;
            private set;
        }

        public DateTime? ExpirationDate
        {
            get;
            private set;
        }

        public bool RemediationEnabled
        {
            get;
            private set;
        }

        public bool ThreatBlocked
        {
            get;
            private set;
        }

        public bool WasJustInfected
        {
            get;
            private set;
        }

        public bool HasBeenInfected
        {
            get;
            private set;
        }

        public string LatestThreat
        {
            get;
            private set;
        }

        public bool CurrentlyCleaning
        {
            get;
            private set;
        }

        public bool CleanShutdown
        {
            get;
            private set;
        }

        public bool ManualAgentShutdown
        {
            get;
            private set;
        }

        public DateTime? AgentStartupTime
        {
            get;
            private set;
        }

        /// <summary>
        /// A bare int with no mapping to named states in this code; SystemStateUpdated is a
        /// separate nullable time.
        /// </summary>
        public int SystemState
        {
            get;
            private set;
        }

        public DateTime? SystemStateUpdated
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Platform and environment group reached through OSAndVersions. OS numbers are ints, while
    /// addresses, names and directory values are strings that this class does not parse or check
    /// for format.
    /// </summary>
    public class GetGsmEndpointsStatusResponseQueryResultOSAndVersions
    {
        public int OSBuild
        {
            get;
            private set;
        }

        public int OSPlatform
        {
            get;
            private set;
        }

        public int OSLanguage
        {
            get;
            private set;
        }

        public string CurrentUser
        {
            get;
            private set;
        }

        /// <summary>
        /// NumUsers and MaxUsers are independent ints; nothing here checks that NumUsers stays at
        /// or below MaxUsers.
        /// </summary>
        public int NumUsers
        {
            get;
            private set;
        }

        public int MaxUsers
        {
            get;
            private set;
        }

        /// <summary>
        /// InternalIP, IPV4 and IPV6 here and IPAddress on the root are four separate strings, and
        /// the class derives none of them from another.
        /// </summary>
        public string InternalIP
        {
            get;
            private set;
        }

        public string MACAddress
        {
            get;
            private set;
        }

        public string ADSTRING
        {
            get;
            private set;
        }

        public string Workgroup
        {
            get;
            private set;
        }

        public string DNSServer
        {
            get;
            private set;
        }

        public string BinType
        {
            get;
            private set;
        }

        public string Email
        {
            get;
            private set;
        }

        public string OtherAVProduct
        {
            get;
            private set;
        }

        public string OtherAVProductVersion
        {
            get;
            private set;
        }

        public bool IsOtherAVEnabled
        {
            get;
            private set;
        }

        public bool IsOtherAVUpdated
        {
            get;
            private set;
        }

        public string PrimaryBrowser
        {
            get;
            private set;
        }

        public string PrimaryBrowserVersion
        {
            get;
            private set;
        }

        public bool IsFirewallEnabled
        {
            get;
            private set;
        }

        public bool IsVirtualMachine
        {
            get;
            private set;
        }

        public string IPV4
        {
            get;
            private set;
        }

        public string IPV6
        {
            get;
            private set;
        }

        public string FQDN
        {
            get;
            private set;
        }

        public string NTDOMAIN
        {
            get;
            private set;
        }

        public string LDAPOID
        {
            get;
            private set;
        }

        public string LDAPDN
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Scan-schedule group reached through Scheduling. ScheduledScanTime is a string rather than a
    /// DateTime, so no time parsing happens here; the other values default to false or 0.
    /// </summary>
    public class GetGsmEndpointsStatusResponseQueryResultScheduling
    {
        public bool ScheduledScansEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// An int with no unit or range check in this class, so 0 is both the unset default and a
        /// possible reported value.
        /// </summary>
        public int ScheduledScanFrequency
        {
            get;
            private set;
        }

        public string ScheduledScanTime
        {
            get;
            private set;
        }

        public bool ScanWhenIdle
        {
            get;
            private set;
        }

        public bool ScanOnBootup
        {
            get;
            private set;
        }

        public int ActiveScans
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Score group reached through SystemAnalyzer. The overall score is an int, while the hardware,
    /// software and threats scores are strings, so they cannot be compared as numbers without
    /// parsing.
    /// </summary>
    public class GetGsmEndpointsStatusResponseQueryResultSystemAnalyzer
    {
        public int SystemAnalyzerScore
        {
            get;
            private set;
        }

        public string HardwareScore
        {
            get;
            private set;
        }

        public string SoftwareScore
        {
            get;
            private set;
        }

        public string ThreatsScore
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Timing and count group reached through TimesAndStats. Each scan kind pairs a nullable time
    /// with an int duration, so a missing time reads as null while its missing duration reads as 0.
    /// </summary>
    public class GetGsmEndpointsStatusResponseQueryResultTimesAndStats
    {
        public DateTime? LastGarbageRemovalTime
        {
            get;
            private set;
        }

        /// <summary>
        /// LastGarbageRemovalSize and TotalGarbageRemovalSize are ints, so they cannot hold values
        /// above int.MaxValue (2,147,483,647).
        /// </summary>
        public int LastGarbageRemovalSize
        {
            get;
            private set;
        }

        public int TotalGarbageRemovalSize
        {
            get;
            private set;
        }

        public DateTime? LastScan
        {
            get;
            private set;
        }

        public int LastScanDuration
        {
            get;
            private set;
        }

        public int LastScanCount
        {
            get;
            private set;
        }

        /// <summary>
        /// ScanCount and LastScanCount are independent ints; nothing here sums them or checks one
        /// against the other.
        /// </summary>
        public int ScanCount
        {
            get;
            private set;
        }

        public int ThreatsRemoved
        {
            get;
            private set;
        }

        public DateTime? LastQuickScan
        {
            get;
            private set;
        }

        public int LastQuickScanDuration
        {
            get;
            private set;
        }

        public DateTime? LastFullScan
        {
            get;
            private set;
        }

        public int LastFullScanDuration
        {
            get;
            private set;
        }

        public DateTime? LastCustomScan
        {
            get;
            private set;
        }

        public int LastCustomScanDuration
        {
            get;
            private set;
        }

        public DateTime? LastDeepScan
        {
            get;
            private set;
        }

        public int LastDeepScanDuration
        {
            get;
            private set;
        }
    }
}
