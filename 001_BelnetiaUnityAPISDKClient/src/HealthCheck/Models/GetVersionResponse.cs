/*
 * Result of the health version call: the service's identity plus its loaded extensions, a list
 * that starts empty rather than null.
 */
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.HealthCheck.Models
{
    public class GetVersionResponse : UnityAPIResponse
    {
        public GetVersionResponseServiceInformation ServiceInformation { get; private set; }

        public IEnumerable<GetVersionResponseLoadedExtension> LoadedExtensions { get; private set; }
            = new List<GetVersionResponseLoadedExtension>();
    }
}
