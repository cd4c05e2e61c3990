/*
 * Returns a TotalCount and an Admins sequence with private setters. Admins starts as an empty
 * list, and TotalCount is stored separately rather than counted from it.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.Collections.Generic;

    public class GetGsmAdminsResponse : UnityAPIResponse
    {
        public int TotalCount
        {
            get;
            private set;
        }

        public IEnumerable<GetGsmAdminsResponseAdmin> Admins
        {
            get;
            private set;
        } = new List<GetGsmAdminsResponseAdmin>();
    }
}
