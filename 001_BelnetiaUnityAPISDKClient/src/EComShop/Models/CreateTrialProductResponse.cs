/*
 * Read-only result of creating a trial, holding a message, a license id, a keycode, the customer
 * and a string-keyed set of license profiles.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CreateTrialProductResponse : UnityAPIResponse
    {
        public string Message { get; private set; }

        public Nullable<int> LicenseId { get; private set; }

        public string Keycode { get; private set; }

        public string ProductLineDescription { get; private set; }

        /// <summary>
        /// Profile starts empty rather than null, so lookups and loops work when no profile was
        /// set. String keys match case-sensitively.
        /// </summary>
        public IDictionary<string, CreateTrialProductResponseProfile> Profile { get; private set; } = new Dictionary<string, CreateTrialProductResponseProfile>();

        public CreateTrialProductResponseCustomer Customer { get; private set; }
    }
}
