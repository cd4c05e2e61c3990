/*
 * One module entry in the details response: a Type, a Seats count, a LicenseType and a nullable
 * EndDate, all read-only to callers. It does not derive from UnityAPIResponse.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System;

    public class GetGsmDetailsResponseModule
    {
        public string Type
        {
            get;
            private set;
        }

        public int Seats
        {
            get;
            private set;
        }

        public string LicenseType
        {
            get;
            private set;
        }

        public DateTime? EndDate
        {
            get;
            private set;
        }
    }
}
