using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.SkyStatusSite.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusSite
{
    public interface ISkyStatusSiteClient : IUnityAPIServiceClient
    {
        /// <summary>
        /// Retrieve a collection of all endpoints for the configured site and their status. The request has several optional parameters that can be passed in through the query string to filter results. When no optional parameters are passed on the request the response will return all endpoints and their status.
        /// </summary>
        Task<GetSiteEndpointsStatusResponse> GetSiteEndpointsStatusAsync(GetSiteEndpointsStatusRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Retrieve a collection of all Endpoints and the status related to the module DNS Protection module. The request has several optional parameters that can be passed in through the query string to filter results. When no optional parameters are passed on the request the response will return all Endpoints and the status related to the module DNS Protection module.
        /// </summary>
        Task<GetSiteDnspEndpointsStatusResponse> GetSiteDnspEndpointsStatusAsync(GetSiteDnspEndpointsStatusRequest request, CancellationToken cancellationToken = default(CancellationToken));
    }
}
