/*
 * Full record for one endpoint in a site's endpoint list: identity, group and policy, agent
 * version and language, license, network and directory details, current user, OS, infection state
 * and modification time. Nullable fields such as Seq, the dates and the user counts stay null when
 * a value is missing, while the bools Expired, VM, Mac and Deactivated read as false.
 * GetSiteEndpointResponseEndpoint carries the same set of fields.
 */
using System;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <remarks>
    /// 
    /// LSTATE CODES
    ///
    ///     0   Secure Agent Not Found
    ///     1   Secure Agent Found
    /// 
    /// INFECTEDNOW CODES
    ///
    ///     1   None
    ///     2   Active or Remediated
    ///     3   Requires Reboot
    ///     4   Requires Logoff/Login
    ///     5   Requires Power Off
    ///
    /// 
    /// </remarks>
    public class GetSiteEndpointsResponseEndpoint
    {
        public int? Seq { get; private set; }
		public string EndpointId { get; private set; }
		public string HostName { get; private set; }
		public string GroupName { get; private set; }
		public DateTime? FirstSeen { get; private set; }
		public DateTime? LastSeen { get; private set; }
		public string AgentVersion { get; private set; }
		public string LicenseKey { get; private set; }
		public bool Expired { get; private set; }
		public string LastChangesUserId { get; private set; }
		public string MachineId { get; private set; }
		public string PolicyId { get; private set; }
		public bool VM { get; private set; }
		public string AgentLanguage { get; private set; }
		public string FriendlyPCName { get; private set; }
		public string GroupId { get; private set; }
		public string PolicyName { get; private set; }
		public DateTime? LastInfected { get; private set; }
		/// <summary>
		/// InfectedNow holds one of the INFECTEDNOW codes listed in the remarks above.
		/// </summary>
		public int? InfectedNow { get; private set; }
		public int? NumUsers { get; private set; }
		/// <summary>
		/// NumUsers and MaxUsers are separate nullable counts, so either can be null while the
		/// other is set.
		/// </summary>
		public int? MaxUsers { get; private set; }
		public string InternalIP { get; private set; }
		public string MACAddress { get; private set; }
		public string ADDomain { get; private set; }
		public string ADOU { get; private set; }
		public string Workgroup { get; private set; }
		public string CurrentUser { get; private set; }
		public bool Mac { get; private set; }
		public string WindowsFullOS { get; private set; }
		public string LastPublicIP { get; private set; }
		public bool Deactivated { get; private set; }
		/// <summary>
		/// LastScanSeq is a string, unlike the integer Seq above.
		/// </summary>
		public string LastScanSeq { get; private set; }
		public DateTime? ModifiedDate { get; private set; }
	}
}
