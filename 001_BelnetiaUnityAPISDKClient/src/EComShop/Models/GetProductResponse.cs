/*
 * Product lookup result holding ids and keycodes for the license and its parent, plus the
 * customer, start date and profiles.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductResponse : UnityAPIResponse
    {
        public int? LicenseId { get; private set; }
        public string Keycode { get; private set; }
        public string ProductLineDescription { get; private set; }
        public int? ParentLicenseId { get; private set; }
        public string ParentKeycode { get; private set; }
        public int? ChildLicenseActivations { get; private set; }
        public DateTime? PartnerStartDate { get; private set; }
        public GetProductResponseCustomer Customer { get; private set; }
        /// <summary>
        /// Starts as an empty string-keyed dictionary, so a response without profiles reads as
        /// empty, not null.
        /// </summary>
        public IDictionary<string, GetProductResponseProfile> Profile { get; private set; } = new Dictionary<string, GetProductResponseProfile>();
    }
}
