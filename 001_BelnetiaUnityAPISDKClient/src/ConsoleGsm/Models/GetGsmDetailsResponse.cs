/*
 * Response with details for a GsmKey's console: its name, dates, license type, seat and site
 * counts, company contacts and a list of modules. Every property has a private setter, so callers
 * only read them. Integer counts read 0 when never set.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System;
    using System.Collections.Generic;

    public class GetGsmDetailsResponse : UnityAPIResponse
    {
        public string GSMConsoleName
        {
            get;
            private set;
        }

        /// <summary>
        /// Nullable, so an absent date reads as null rather than DateTime.MinValue; EndDate works
        /// the same way.
        /// </summary>
        public DateTime? CreatedDate
        {
            get;
            private set;
        }

        public DateTime? EndDate
        {
            get;
            private set;
        }

        public int RemainingDays
        {
            get;
            private set;
        }

        public string LicenseType
        {
            get;
            private set;
        }

        public int TotalSeatsAllowed
        {
            get;
            private set;
        }

        public int TotalSites
        {
            get;
            private set;
        }

        public int DeactivatedSites
        {
            get;
            private set;
        }

        public string CompanyEmail
        {
            get;
            private set;
        }

        public string CompanyPhone
        {
            get;
            private set;
        }

        public string CompanyAddress
        {
            get;
            private set;
        }

        /// <summary>
        /// Starts as an empty list rather than null, so an unpopulated response enumerates to
        /// nothing.
        /// </summary>
        public IEnumerable<GetGsmDetailsResponseModule> Modules
        {
            get;
            private set;
        } = new List<GetGsmDetailsResponseModule>();
    }
}
