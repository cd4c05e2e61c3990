/*
 * Identifies the service itself in the version call's result, with the same name, company,
 * product, title and version strings that each loaded extension carries.
 */
namespace Belnetia.UnityAPI.SDK.Client.HealthCheck.Models
{
    public class GetVersionResponseServiceInformation
    {
        public string Name { get; private set; }
        public string Company { get; private set; }
        public string Product { get; private set; }
        public string Copyright { get; private set; }
        public string Title { get; private set; }

        public string FileVersion { get; private set; }
        public string Version { get; private set; }
    }
}
