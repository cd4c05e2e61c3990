namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	/// <summary>
	/// Same fields as the list-reply mapping type, so a change to one should be made to the other
	/// as well.
	/// </summary>
	public class GetSiteDnspPolicyMappingResponsePolicyMapping
	{
		public string MappingId { get; private set; }

		public string Type { get; private set; }

		public string Value { get; private set; }

		public string DNSPolicyId { get; private set; }
	}
}
