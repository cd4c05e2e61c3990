/*
 * Even for a single PolicyId, this returns a Policies list that starts empty, along with a
 * TotalCount and a top-level Deleted flag.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.Collections.Generic;

    public class GetGsmPolicyResponse : UnityAPIResponse
    {
        public int TotalCount
        {
            get;
            private set;
        }

        public bool Deleted
        {
            get;
            private set;
        }

        public IEnumerable<GetGsmPolicyResponsePolicy> Policies
        {
            get;
            private set;
        } = new List<GetGsmPolicyResponsePolicy>();
    }
}
