namespace Belnetia.UnityAPI.SDK.Client.SkyStatusSite.Models
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides the output information for the response.
    /// </summary>
    public class GetSiteEndpointsStatusResponse : UnityAPIResponse
    {
        /// <summary>
        /// Gets the continuation token, null if no more results.
        /// </summary>
        public string ContinuationToken
        {
            // Private setter: pass it as Continuation on the next request; null means there are no
            // further pages.
            get;
            private set;
        }

        /// <summary>
        /// Gets the continuation URI to the SDK endpoint for furture results. This will be null if no more results.
        /// </summary>
        public string ContinuationURI
        {
            // Null when no further results remain; paging should stop on null.
            get;
            private set;
        }

        /// <summary>
        /// Gets the results count
        /// </summary>
        public int Count
        {
            // Set by the service, not computed from QueryResults.
            get;
            private set;
        }

        /// <summary>
        /// Gets The results found for the criteria.
        /// </summary>
        public IEnumerable<GetSiteEndpointsStatusResponseQueryResult> QueryResults
        {
            get;
            // Empty list by default, so an empty page enumerates without a null check unless
            // deserialization assigns null.
            private set;
        } = new List<GetSiteEndpointsStatusResponseQueryResult>();
    }

    /// <summary>
    /// Provides information about a single query result item
    /// </summary>
    public class GetSiteEndpointsStatusResponseQueryResult
    {
        /// <summary>
        /// Gets Basic Information about an endpoint
        /// </summary>
        public GetSiteEndpointsStatusResponseQueryResultBasicInfo BasicInfo
        {
            // The section classes below may be null; ReturnedInfo decides which optional sections
            // are requested, and its own comment says the basic info is always returned.
            get;
            private set;
        }

        /// <summary>
        /// Gets Extended information about an endpoint
        /// </summary>
        public GetSiteEndpointsStatusResponseQueryResultExtendedInfo ExtendedInfo
        {
            // May be null when ExtendedInfo was not requested, so check it before reading its
            // fields.
            get;
            private set;
        }

        /// <summary>
        /// Gets Times and Statistics about an endpoint
        /// </summary>
        public GetSiteEndpointsStatusResponseQueryResultTimesAndStats TimesAndStats
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Schedling information
        /// </summary>
        public GetSiteEndpointsStatusResponseQueryResultScheduling Scheduling
        {
            // Filled only when 'Scheduling' or 'All' is in ReturnedInfo; otherwise expect null.
            get;
            private set;
        }

        /// <summary>
        /// Gets Enabled features
        /// </summary>
        public GetSiteEndpointsStatusResponseQueryResultEnabledFeatures EnabledFeatures
        {
            // Filled only when 'EnabledFeatures' or 'All' is in ReturnedInfo; otherwise expect
            // null.
            get;
            private set;
        }

        /// <summary>
        /// Gets Stystem score information
        /// </summary>
        public GetSiteEndpointsStatusResponseQueryResultSystemAnalyzer SystemAnalyzer
        {
            // No ReturnedInfo value names this section directly, so expect it may be null.
            get;
            private set;
        }

        /// <summary>
        /// Gets OS and versions
        /// </summary>
        public GetSiteEndpointsStatusResponseQueryResultOSAndVersions OSAndVersions
        {
            // Filled only when 'OSAndVersions' or 'All' is in ReturnedInfo; otherwise expect null.
            get;
            private set;
        }

        /// <summary>
        /// Gets The master key code this endpoint belongs to.
        /// </summary>
        public string MasterKC
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets The key code this endpoint belongs to.
        /// </summary>
        public string KC
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets The Local Machine ID for this endpoint.
        /// </summary>
        public string MachineID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. When this field was last changed at.
        /// </summary>
        public DateTime? LastChanged
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The host name for the endpoint. (Machine Host Name)
        /// </summary>
        public string HostName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The IP Address for the endpoint. (Public IP)
        /// </summary>
        public string IPAddress
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The Client Version for the endpoint. (Agent Version)
        /// </summary>
        public string ClientVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The OS Version. (OS Name)
        /// </summary>
        public string OS
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The date the endpoint was first seen.
        /// </summary>
        public DateTime? FirstSeen
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The date the endpoint was last seen.
        /// </summary>
        public DateTime? LastSeen
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The number of times this endpoint has checked in.
        /// </summary>
        public int TimesSeen
        {
            // Non-nullable int: a missing value reads as 0, which cannot be told apart from an
            // endpoint with no check-ins.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. An indication as to whether or not the endpoint is hidden in the Belnetia management portal.
        /// </summary>
        public bool Hidden
        {
            // Non-nullable bools read as false when the field is absent from the response.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. An indication as to whether or not the endpoint has been deactivated.
        /// </summary>
        public bool Deactivated
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. It is unknown when this field is reset back to null, but the Last Changed field does matter 'LastChanged' is a UTC timestamp of when this ActivationStatusTime has changed.
        /// </summary>
        public DateTime? ActivationStatusTime
        {
            // Compare with LastChanged to see when this value changed; it may be null.
            get;
            private set;
        }
    }

    /// <summary>
    /// Provides information about the Site Endpoints status results BasicInfo field
    /// </summary>
    public class GetSiteEndpointsStatusResponseQueryResultBasicInfo
    {
        /// <summary>
        /// Gets Attributes returned. The last time this specific endpoint was inventoried.
        /// </summary>
        public DateTime? StatusRefreshTime
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. If the endpoint is managed or not.
        /// </summary>
        public bool Managed
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Product ID of the agent. (Never Machine based or Unimanaged)
        /// </summary>
        public string SKU
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The partner number associated with the product keycode.
        /// </summary>
        public int PartnerNumber
        {
            // Non-nullable: an absent partner number reads as 0.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The version of the agent installed. (for example: 9.1.0.22)
        /// </summary>
        public string Version
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The number of active threats on the endpoint. This is a count of the number of executables running that are flagged as malicious.
        /// </summary>
        public int ActiveThreats
        {
            // Counts running executables flagged as malicious; 0 also results when the field is
            // absent.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The type of device the agent is installed on. ex. Server or Desktop
        /// </summary>
        public string DeviceType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Whether or not the device needs local intervention.
        /// </summary>
        public bool AttentionRequired
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is the agent's machine already infected?
        /// </summary>
        public bool Infected
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Provides information about the Site Endpoints status results EnabledFeatures field
    /// </summary>
    public class GetSiteEndpointsStatusResponseQueryResultEnabledFeatures
    {
        /// <summary>
        /// Gets Attributes returned. Is Core Protection shield enabled (File Shield, Behavior Shield, Identity Shield)
        /// </summary>
        public bool ProtectionEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is the Rootkit shield enabled?
        /// </summary>
        public bool RootkitShieldEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is the Web Threat Shield enabled?
        /// </summary>
        public bool WebThreatShieldEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is USB Shield enabled?
        /// </summary>
        public bool USBShieldEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Are the Offline Shield Settings Enabled?
        /// </summary>
        public bool OfflineShieldEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is Script Shield enabled and if so, what mode is it configured for?
        /// Values: 0 - Disabled, 1 - Passive Mode, 2 - Active Mode
        /// </summary>
        public int? ScriptShieldStatus
        {
            // Nullable, unlike the other feature flags, so null (not sent) is kept apart from 0
            // (Disabled).
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is Firewall Shield enabled?
        /// </summary>
        public bool FirewallEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is the Community Watch Shield enabled (formerly Infrared)?
        /// </summary>
        public bool InfraredEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is ID Shield enabled?
        /// </summary>
        public bool IDShieldEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is Phishing Shield enabled?
        /// </summary>
        public bool PhishingShieldEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is the Agent running in silent mode (will not popup UI alerts)?
        /// </summary>
        public bool IsSilent
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Provides information about the Site Endpoints status results ExtendedInfo field
    /// </summary>
    public class GetSiteEndpointsStatusResponseQueryResultExtendedInfo
    {
        /// <summary>
        /// Gets Attributes returned. Is agent's installation uninstalled?
        /// </summary>
        public bool Uninstalled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Language preference for Belnetia Agent
        /// </summary>
        public string Language
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Whether the subscription is active.
        /// </summary>
        public bool IsExpired
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Number of days of subscription remaining. (May be rounded down due to fractions)
        /// </summary>
        public int DaysRemaining
        {
            // Whole days, possibly rounded down; for example 2.9 days left reads as 2.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Subscription expiration date.
        /// </summary>
        public DateTime? ExpirationDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is remediation enabled?
        /// </summary>
        public bool RemediationEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Was a threat blocked?
        /// </summary>
        public bool ThreatBlocked
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Was the agent's machine just infected?
        /// </summary>
        public bool WasJustInfected
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Has the agent's machine had an infection in the past?
        /// </summary>
        public bool HasBeenInfected
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Threat Name -- BETA
        /// </summary>
        public string LatestThreat
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is the agent currently cleaning an infection?
        /// </summary>
        public bool CurrentlyCleaning
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Did the last shutdown of the agent occur with the agent in a normal state?
        /// </summary>
        public bool CleanShutdown
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Was the last agent shutdown triggered by the user?
        /// </summary>
        public bool ManualAgentShutdown
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The date and time that the agent was started.
        /// </summary>
        public DateTime? AgentStartupTime
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The Status of the agent?
        ///  0 Unable to scan all disks
        ///  1 Unable to scan application processes in memory
        ///  2 Unable to repair or terminate all application processes
        ///  3 Infected or incomplete scan
        ///  4 Uninitialized (on startup)
        ///  5 Okay
        ///  6 Suspicious behavior detected
        ///  7 Downloading
        ///  8 Scanning
        ///  9 Repairing
        ///  10 Unknown
        ///  11 Quick Scan
        ///  12 Full Scan
        ///  13 Custom Scan currently running
        ///  14 Unable to scan one or more disks
        ///  15 Unable to scan one or more directories
        ///  16 Unable to scan one or more files
        ///  17 Unable to analyze important files for scoring
        ///  18 System cleaning currently running
        ///  19 System uninstalling currently running
        ///  20 System restart is needed
        ///  21 Verifying heuristics (on startup)
        ///  22 Verifying cached elements (on startup)
        ///  23 Malware remnants detected
        ///  24 Verifying behavior engines (on startup)
        ///  25 Reading USB drive
        ///  26 Repairing Registry
        ///  27 Repairing Firewall/Network
        ///  28 Unable to repair all hosts entries
        ///  29 Unable to repair all user files
        ///  30 Unable to repair all files
        ///  31 Unable to repair all processes
        ///  32 Initializing Firewall Engine
        ///  33 Preparing web threat shield
        ///  34 Deep Scan
        ///  35 Threats found
        ///  36 Database restored from backup
        ///  37 Tamper cleanup
        ///  38 Locating secure computing appliance
        ///  39 Verifying maximum protection settlings
        ///  40 Unknown error
        ///  41 Disabled by remote management
        ///  42 Locked down due to suspected tamper attempt
        ///  43 Unable to restore spyware database
        ///  44 SecureAnywhere is paused
        ///  45 Unable to scan system locations
        ///  46 Connecting to WIC
        ///  47 Verifying unblockable settings
        ///  48 Detecting malware stubs
        ///  64 Uninstalled
        ///  65 Automatic System cleaning currently running
        /// </summary>
        public int SystemState
        {
            // Numbering skips 49 to 63; any value not in the list should be treated as unknown
            // rather than mapped by position.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. When the system state last changed.
        /// </summary>
        public DateTime? SystemStateUpdated
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Provides information about the Site Endpoints status results OSAndVersions field
    /// </summary>
    public class GetSiteEndpointsStatusResponseQueryResultOSAndVersions
    {
        /// <summary>
        /// Gets Attributes returned. Native OS Build Number
        /// </summary>
        public int OSBuild
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Native OS Platform
        /// Values: 1 - Windows 95/98
        ///         2 - Windows NT4
        ///         17 - Windows NT4
        ///         3 - Windows NT5
        ///         18 - Windows NT5 (.1)
        ///         19 - Windows NT5 (.2)
        ///         5 - Windows NT6
        ///         20 - Windows NT6 (Windows 8.1)
        ///         21 - Windows NT6 (Windows 8.2)
        ///         22 - Windows NT6 (Windows 11)
        ///         6 - Windows NT7
        ///         23 - Windows NT8
        ///         32 - Windows 95/98 FOE
        ///         33 - Windows NT4 FOE
        ///         34 - Windows NT5 FOE
        ///         48 - OS/2
        ///         64 - Windows NT4 Embedded
        ///         65 - Windows NT5 (.1) Embedded
        ///         66 - Windows NT5 (.2) Embedded
        ///         67 - Windows NT5 (.3) Embedded
        ///         80 - Windows NT6 Embedded
        ///         81 - Windows NT6(.1) Embedded (Windows 8.1)
        ///         82 - Windows NT6(.2) Embedded (Windows 8.2)
        ///         83 - Windows NT6(.2) Embedded (Windows 11)
        ///         96 - Windows NT7 Embedded
        ///         112 - Windows NT8 Embedded
        /// </summary>
        public int OSPlatform
        {
            // Codes are not in order of OS age, for example 17 and 2 both mean NT4, so compare
            // against the listed values, not ranges.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. User language (localization) settings
        /// </summary>
        public int OSLanguage
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Current user
        /// </summary>
        public string CurrentUser
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Current users
        /// </summary>
        public int NumUsers
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Maximum users
        /// </summary>
        public int MaxUsers
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Internal IP address of the computer
        /// </summary>
        public string InternalIP
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. MAC address of the computer
        /// </summary>
        public string MACAddress
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. ADSTRING from the registry
        /// </summary>
        public string ADSTRING
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Workgroup
        /// </summary>
        public string Workgroup
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. DNS Server
        /// </summary>
        public string DNSServer
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Specifies whether the Agent is a 32-bit or 64-bit executable.
        /// </summary>
        public string BinType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. User email address for this endpoint.
        /// </summary>
        public string Email
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Name of other AV product installed, if any
        /// </summary>
        public string OtherAVProduct
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Version of other AV product installed, if any
        /// </summary>
        public string OtherAVProductVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is the other AV product enabled?
        /// </summary>
        public bool IsOtherAVEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Is the other AV product up to date with virus definitions?
        /// </summary>
        public bool IsOtherAVUpdated
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The default browser on the endpoint.
        /// </summary>
        public string PrimaryBrowser
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The version of the default browser
        /// </summary>
        public string PrimaryBrowserVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Whether the firewall is enabled or not
        /// </summary>
        public bool IsFirewallEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Running in VM
        /// </summary>
        public bool IsVirtualMachine
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. IPV4 address
        /// </summary>
        public string IPV4
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. IPV6 address
        /// </summary>
        public string IPV6
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. FQDN
        /// </summary>
        public string FQDN
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. NTDOMAIN
        /// </summary>
        public string NTDOMAIN
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. LDAP Object ID
        /// </summary>
        public string LDAPOID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. LDAP Distinct Name
        /// </summary>
        public string LDAPDN
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Provides information about the Site Endpoints status results Scheduling field
    /// </summary>
    public class GetSiteEndpointsStatusResponseQueryResultScheduling
    {
        /// <summary>
        /// Gets Attributes returned. Whether scheduled scans are enabled or not
        /// </summary>
        public bool ScheduledScansEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Scheduled scan frequency of the agent.(in days)
        /// </summary>
        public int ScheduledScanFrequency
        {
            // Counted in days; 0 also results when the field is absent.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Scheduled scan time represented as seconds past midnight.
        /// </summary>
        public string ScheduledScanTime
        {
            // A string although it holds seconds past midnight; for example "3600" means 01:00.
            // Parse it before doing any arithmetic.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Whether the agent scans when idle or not
        /// </summary>
        public bool ScanWhenIdle
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. Whether the agent scans on system startup or not
        /// </summary>
        public bool ScanOnBootup
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The number of currently active background scans.
        /// </summary>
        public int ActiveScans
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Provides information about the Site Endpoints status results SystemAnalyzer field
    /// </summary>
    public class GetSiteEndpointsStatusResponseQueryResultSystemAnalyzer
    {
        /// <summary>
        /// Gets Attributes returned. The overall score for the System Analyzer
        /// </summary>
        public int SystemAnalyzerScore
        {
            // Only the overall score is an int; the sub-scores below are strings and need parsing
            // before comparison.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The System Analyzer score for Hardware
        /// </summary>
        public string HardwareScore
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The System Analyzer score for Software
        /// </summary>
        public string SoftwareScore
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The System Analyzer threat score.
        /// </summary>
        public string ThreatsScore
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Provides information about the Site Endpoints status results TimesAndStats field
    /// </summary>
    public class GetSiteEndpointsStatusResponseQueryResultTimesAndStats
    {
        /// <summary>
        /// Gets Attributes returned. When the last garbage removal time was, allows you to see the last time a persistence file was removed.
        /// </summary>
        public DateTime? LastGarbageRemovalTime
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. What was the size of the last garbage removed.
        /// </summary>
        public int LastGarbageRemovalSize
        {
            // Non-nullable: reads as 0 when no removal has happened or the field is absent.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. The total size of the garbage removed over all time. Garbage is persistence files.
        /// </summary>
        public int TotalGarbageRemovalSize
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. What was the last time a scan was run on this endpoint. (Scan could be a deep, custom or system analyzer)
        /// </summary>
        public DateTime? LastScan
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. How long was the last scan. (Scan could be a deep, custom or system analyzer)
        /// </summary>
        public int LastScanDuration
        {
            // Unit is not stated here; the per-type durations below share the same int form.
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. How many files were scanned in the last scan? (Scan could be a deep, custom or system analyzer)
        /// </summary>
        public int LastScanCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. How many scans in total were run (quick, full, deep, custom and system)
        /// </summary>
        public int ScanCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. How many threats were removed?
        /// </summary>
        public int ThreatsRemoved
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. What was the last time a quick scan was run on this endpoint?
        /// </summary>
        public DateTime? LastQuickScan
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. How long was the last Qucik Scan?
        /// </summary>
        public int LastQuickScanDuration
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. What was the last time a full scan was run on this endpoint?
        /// </summary>
        public DateTime? LastFullScan
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. How long was the last Full Scan?
        /// </summary>
        public int LastFullScanDuration
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. What was the last time a custom scan was run on this endpoint?
        /// </summary>
        public DateTime? LastCustomScan
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. How long was the last Custom Scan?
        /// </summary>
        public int LastCustomScanDuration
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. What was the last time a deep scan was run on this endpoint?
        /// </summary>
        public DateTime? LastDeepScan
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Attributes returned. How long was the last Deep Scan?
        /// </summary>
        public int LastDeepScanDuration
        {
            get;
            private set;
        }
    }
}
