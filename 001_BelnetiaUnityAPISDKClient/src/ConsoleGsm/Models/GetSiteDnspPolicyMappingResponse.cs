/*
 * Policy mapping result: a total count and the mapping entries, an empty list by default.
 */
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteDnspPolicyMappingResponse : UnityAPIResponse
    {
		public int TotalCount { get; private set; }
		public IEnumerable<GetSiteDnspPolicyMappingResponsePolicyMapping> PolicyMappings { get; private set; } = new List<GetSiteDnspPolicyMappingResponsePolicyMapping>();
    }
}
