/*
 * One item of a returned order: product id, quantity, seats, years, list and unit prices, the
 * license id and keycode it applies to, and its modules.
 */
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class UpdateLicenseByKeycodeResponseOrderItem
    {
        public string ProductId { get; private set; }
        public int Quantity { get; private set; }
        public int Seats { get; private set; }
        public int Years { get; private set; }
        public float ListPrice { get; private set; }
        public float UnitPrice { get; private set; }
        public int LicenseId { get; private set; }
        public string Keycode { get; private set; }
        /// <summary>
        /// Starts as an empty list, so an item without modules gives an empty sequence, not null.
        /// </summary>
        public IEnumerable<UpdateLicenseByKeycodeResponseOrderItemModule> Modules { get; private set; } = new List<UpdateLicenseByKeycodeResponseOrderItemModule>();
    }
}
