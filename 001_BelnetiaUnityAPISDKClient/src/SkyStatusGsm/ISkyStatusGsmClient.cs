using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusGsm
{
    /// <summary>
    /// Status queries for one key code. Both calls build GET requests and can be cancelled through
    /// the token.
    /// When no filter values are set on the request, both methods return every endpoint. The
    /// request object is still required in that case. The second method reports only the DNS
    /// Protection status.
    /// </summary>
    public interface ISkyStatusGsmClient : IUnityAPIServiceClient
    {
        /// <summary>
        /// Retrieve a collection of all endpoints for the current user and their status. The request has several optional parameters that can be passed in through the query string to filter results. When no optional parameters are passed on the request the response will return all endpoints and their status.
        /// </summary>
        Task<GetGsmEndpointsStatusResponse> GetGsmEndpointsStatusAsync(GetGsmEndpointsStatusRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Retrieve a collection of all Endpoints and the status related to the GSM DNS Protection module. The request has several optional parameters that can be passed in through the query string to filter results. When no optional parameters are passed on the request the response will return all Endpoints and the status related to the GSM DNS Protection module.
        /// </summary>
        Task<GetGsmDnspEndpointsStatusResponse> GetGsmDnspEndpointsStatusAsync(GetGsmDnspEndpointsStatusRequest request, CancellationToken cancellationToken = default(CancellationToken));
    }
}
