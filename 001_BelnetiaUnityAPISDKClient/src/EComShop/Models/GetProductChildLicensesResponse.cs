/*
 * Response listing child licenses. The list starts empty, so a response without any reads as empty
 * rather than null.
 */
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductChildLicensesResponse : UnityAPIResponse
    {
        public IEnumerable<GetProductChildLicensesResponseChildLicense> ChildLicenses { get; private set; } = new List<GetProductChildLicensesResponseChildLicense>();
    }
}
