/*
 * Returns a TotalCount and a BlockReasons sequence. The sequence starts as an empty list, and
 * TotalCount is stored separately rather than computed from it.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.Collections.Generic;

    public class GetGsmDnspBlockReasonsResponse : UnityAPIResponse
    {
        public int TotalCount
        {
            get;
            private set;
        }

        public IEnumerable<GetGsmDnspBlockReasonsResponseBlockReason> BlockReasons
        {
            get;
            private set;
        } = new List<GetGsmDnspBlockReasonsResponseBlockReason>();
    }
}
