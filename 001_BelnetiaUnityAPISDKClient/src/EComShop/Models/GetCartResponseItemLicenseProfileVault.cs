/*
 * One vault entry under a cart item's license profile, giving its name, id, data center and
 * license category.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetCartResponseItemLicenseProfileVault
    {
        public string Name { get; private set; }
        public int? Id { get; private set; }
        public string DataCenterName { get; private set; }
        public string LicenseCategoryName { get; private set; }
    }
}
