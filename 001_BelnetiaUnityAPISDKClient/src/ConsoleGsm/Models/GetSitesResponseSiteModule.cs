/*
 * Read-only licence entry for one module of a listed site: type, licence type, and a nullable end
 * date that reads null when none is given.
 */
using System;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSitesResponseSiteModule
    {
        public string Type {
            get;
            private set;
        }

        public string LicenseType {
            get;
            private set;
        }

        public DateTime? EndDate {
            get;
            private set;
        }
    }
}
