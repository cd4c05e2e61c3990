/*
 * Contract for the console-access service: ask for a GSM admin to be added, then poll that
 * request's status. Both calls are awaitable and can be cancelled.
 */
using Belnetia.UnityAPI.SDK.Client.ConsoleAccess.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleAccess
{
    public interface IConsoleAccessClient : IUnityAPIServiceClient
    {
        Task<RequestAddAdminResponse> RequestAddAdminAsync(RequestAddAdminRequest request, CancellationToken cancellationToken = default);

        Task<GetAddAdminStatusResponse> GetAddAdminStatusAsync(GetAddAdminStatusRequest request, CancellationToken cancellationToken = default);
    }
}
