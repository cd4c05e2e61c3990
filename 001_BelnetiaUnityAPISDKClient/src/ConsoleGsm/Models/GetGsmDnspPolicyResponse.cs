/*
 * The matching request names one PolicyId, but this still holds a Policies sequence and a
 * TotalCount. The sequence starts as an empty list.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.Collections.Generic;

    public class GetGsmDnspPolicyResponse : UnityAPIResponse
    {
        public int TotalCount
        {
            get;
            private set;
        }

        public IEnumerable<GetGsmDnspPolicyResponsePolicy> Policies
        {
            get;
            private set;
        } = new List<GetGsmDnspPolicyResponsePolicy>();
    }
}
