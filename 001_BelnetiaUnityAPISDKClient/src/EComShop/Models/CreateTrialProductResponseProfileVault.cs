/*
 * One entry in a trial profile's Vaults list, holding a name, a nullable Id, a data center and a
 * license category. It is read-only from outside.
 */
using System;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CreateTrialProductResponseProfileVault
    {
        public string Name { get; private set; }

        public Nullable<int> Id { get; private set; }

        public string DataCenterName { get; private set; }

        public string LicenseCategoryName { get; private set; }
    }
}
