using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models;
using Belnetia.UnityAPI.SDK.Utilities;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusGsm
{
    /// <summary>
    /// Status queries for one key code. Both calls build GET requests and can be cancelled through
    /// the token.
    /// </summary>
    public interface ISkyStatusGsmClient
    {
		Task<GetGsmEndpointsStatusResponse> GetGsmEndpointsStatusAsync(GetGsmEndpointsStatusRequest request, CancellationToken cancellationToken = default);
		Task<GetGsmDnspEndpointsStatusResponse> GetGsmDnspEndpointsStatusAsync(GetGsmDnspEndpointsStatusRequest request, CancellationToken cancellationToken = default);
	}
}
