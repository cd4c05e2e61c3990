/*
 * Vault entry under a product profile, with the same four fields as the cart vault class.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductResponseProfileVault
    {
        public string Name { get; private set; }
        public int? Id { get; private set; }
        public string DataCenterName { get; private set; }
        public string LicenseCategoryName { get; private set; }
    }
}
