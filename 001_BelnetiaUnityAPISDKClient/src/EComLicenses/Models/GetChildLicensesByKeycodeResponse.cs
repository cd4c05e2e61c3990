/*
 * Response that carries a sequence of child licenses on top of the common UnityAPIResponse fields.
 */
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class GetChildLicensesByKeycodeResponse : UnityAPIResponse
    {
        /// <summary>
        /// Starts as an empty list, so an unfilled response yields no items rather than null.
        /// </summary>
        public IEnumerable<GetChildLicensesByKeycodeResponseChildLicense> ChildLicenses { get; private set; } = new List<GetChildLicensesByKeycodeResponseChildLicense>();
    }
}
