/*
 * All of a site's policy mappings with a total count; the list starts empty.
 */
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
  public class GetSiteDnspPolicyMappingsResponse : UnityAPIResponse
  {
		public int TotalCount { get; private set; }
		public IEnumerable<GetSiteDnspPolicyMappingsResponsePolicyMapping> PolicyMappings { get; private set; } = new List<GetSiteDnspPolicyMappingsResponsePolicyMapping>();
  }
}
