using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.HealthCheck.Models;

namespace Belnetia.UnityAPI.SDK.Client.HealthCheck
{
    /// <summary>
    /// Neither method takes a request object; only the cancellation token can be passed. PingAsync
    /// returns an empty response when the service is reachable.
    /// </summary>
    public interface IHealthCheckClient : IUnityAPIServiceClient
    {
        /// <summary>
        /// Returns an empty 200 response if the api is available, or a timeout response that the api is unreachable
        /// </summary>
        Task<PingResponse> PingAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Returns the current versions of the api. Used in order to verify if the applications (stats, commandcenter, UnityWeb) are on compatible versions.
        /// </summary>
        Task<GetVersionResponse> GetVersionAsync(CancellationToken cancellationToken = default(CancellationToken));
    }
}
