/*
 * Returns a TotalCount, a top-level Deleted flag and a Policies list that starts empty. Each
 * policy also carries its own Deleted flag.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.Collections.Generic;

    public class GetGsmPoliciesResponse : UnityAPIResponse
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

        public IEnumerable<GetGsmPoliciesResponsePolicy> Policies
        {
            get;
            private set;
        } = new List<GetGsmPoliciesResponsePolicy>();
    }
}
