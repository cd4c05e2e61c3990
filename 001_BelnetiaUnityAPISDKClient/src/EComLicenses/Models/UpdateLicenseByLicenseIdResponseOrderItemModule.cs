/*
 * Module line within a returned order item, with the item's product, quantity, seat, year and
 * price fields but no license id or keycode.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class UpdateLicenseByLicenseIdResponseOrderItemModule
    {
        public string ProductId { get; private set; }
        public int Quantity { get; private set; }
        public int Seats { get; private set; }
        public int Years { get; private set; }
        public float ListPrice { get; private set; }
        public float UnitPrice { get; private set; }
    }
}
