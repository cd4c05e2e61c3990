/*
 * Holds one module of a license: seat count, name, code, license type and optional start and
 * expiration dates.
 */
using System;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class GetLicenseByLicenseIdResponseLicenseModule
    {
        public int Seats { get; private set; }
        public string Name { get; private set; }
        public string Code { get; private set; }
        public string LicenseType { get; private set; }
        /// <summary>
        /// Nullable dates keep a missing value as null rather than a default date.
        /// </summary>
        public DateTime? StartDate { get; private set; }
        public DateTime? ExpirationDate { get; private set; }
    }
}
