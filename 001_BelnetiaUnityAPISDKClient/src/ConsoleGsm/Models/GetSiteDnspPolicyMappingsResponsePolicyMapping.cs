namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	/// <summary>
	/// One policy mapping in a list reply; it has the same shape as the single-mapping type.
	/// </summary>
	public class GetSiteDnspPolicyMappingsResponsePolicyMapping
	{
		public string MappingId { get; private set; }

		public string Type { get; private set; }

		public string Value { get; private set; }

		public string DNSPolicyId { get; private set; }
	}
}
