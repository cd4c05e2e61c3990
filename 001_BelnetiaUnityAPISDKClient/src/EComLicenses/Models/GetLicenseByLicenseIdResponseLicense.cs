/*
 * Describes a single license: id, keycode, external account id, seat total and seats used, storage
 * in gigabytes, optional start and expiration dates, and its modules.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class GetLicenseByLicenseIdResponseLicense
    {
        public int LicenseId { get; private set; }
        public string Keycode { get; private set; }
        public string ExternalAccountId { get; private set; }
        public int Seats { get; private set; }
        public int SeatsUsed { get; private set; }
        public int StorageGb { get; private set; }
        public DateTime? StartDate { get; private set; }
        public DateTime? ExpirationDate { get; private set; }
        /// <summary>
        /// Starts as an empty list, so reading Modules on an unfilled instance gives no items, not
        /// null.
        /// </summary>
        public IEnumerable<GetLicenseByLicenseIdResponseLicenseModule> Modules { get; private set; } = new List<GetLicenseByLicenseIdResponseLicenseModule>();
    }
}
