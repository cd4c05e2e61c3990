using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <remarks>
    /// 
    /// Type Option Values:
    ///
    ///     AgentVersion
    ///     AgentLanguage
    ///     Group
    ///     ExpireDate
    ///     PolicyId
    ///     SecurityThreat
    ///     OS
    ///     HostName
    ///     HostOu
    ///     LicenseKey
    ///     Admin
    ///     MachineId
    /// 
    /// Order Options
    ///     - HostName
    ///     - GroupName
    ///     - FirstSeen
    ///     - LastSeen
    ///     - AgentVersion
    ///     - LicenseKey
    ///     - Expired
    ///     - LastChangesUserId
    ///     - MachineId
    ///     - PolicyId
    ///     - VM
    ///     - AgentLanguage
    ///     - FriendlyPCName
    ///     - GroupId
    ///     - PolicyName
    ///     - LastInfected
    ///     - InfectedNow
    ///     - NumUsers
    ///     - MaxUsers
    ///     - InternalIP
    ///     - MACAddress
    ///     - ADDomain
    ///     - ADOU
    ///     - Workgroup
    ///     - CurrentUser
    ///     - Mac
    ///     - WindowsFullOS
    ///     - LastPublicIP
    ///     - Deactivated
    ///     - LastScanSeq
    ///     - ModifiedDate
    /// 
    /// </remarks>
    public class GetSiteEndpointsRequest : UnityAPIRequest
	{
		[Required(ErrorMessage = "GsmKey cannot be null.")]
		public string GsmKey { get; set; }

		[Required(ErrorMessage = "SiteId cannot be null.")]
		public string SiteId { get; set; }

		/// <summary>
		/// Type should be one of the Type option values and Order one of the Order options listed
		/// in the remarks above. Both are sent as plain strings with nothing here checking them.
		/// </summary>
		public string Type { get; set; }

		public string HostName { get; set; }

		public string MachineId { get; set; }

		public string Order { get; set; }
	
		public string OrderDirection { get; set; }
								
		public int? PageSize { get; set; }

		public int? PageNr { get; set; }
	}
}
