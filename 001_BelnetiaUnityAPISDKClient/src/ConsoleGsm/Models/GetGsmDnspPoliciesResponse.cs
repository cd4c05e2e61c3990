/*
 * Returns a TotalCount and a Policies sequence with private setters. Policies starts as an empty
 * list, and TotalCount is kept independently of it.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.Collections.Generic;

    public class GetGsmDnspPoliciesResponse : UnityAPIResponse
    {
        public int TotalCount
        {
            get;
            private set;
        }

        public IEnumerable<GetGsmDnspPoliciesResponsePolicy> Policies
        {
            get;
            private set;
        } = new List<GetGsmDnspPoliciesResponsePolicy>();
    }
}
