/*
 * Sends and tracks requests to add an admin to a GSM. Each method first rejects a null request and
 * runs the request's model validation, then builds a relative URI with the GSM key put into the
 * path. It passes that URI to the shared SDK client and asks for a token. The add-admin request
 * goes out as a POST body. The status check is a GET that carries both emails as query parameters.
 */
using Belnetia.UnityAPI.SDK.Client.ConsoleAccess.Models;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleAccess
{
    public class ConsoleAccessClient : UnityAPIServiceClient, IConsoleAccessClient
    {
        internal ConsoleAccessClient(IUnityAPISDKClient sdkClient) : base(sdkClient)
        {
        }

        public async Task<RequestAddAdminResponse>
            RequestAddAdminAsync(RequestAddAdminRequest request, CancellationToken cancellationToken = default)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();
            // A null GsmKey becomes an empty path segment. For example, key "abc" gives
            // api/console/access/gsm/abc/addadminrequest.
            var uri = new UnityAPIRequestUri("api/console/access/gsm/{gsmKey}/addadminrequest".Replace("{gsmKey}", request.GsmKey ?? ""));
            return await SDKClient
                .ExecutePostRequestAsync<RequestAddAdminRequest, RequestAddAdminResponse>(uri, request, true,
                    cancellationToken)
                .ConfigureAwait(false);
        }

        public async Task<GetAddAdminStatusResponse> GetAddAdminStatusAsync(GetAddAdminStatusRequest request,
            CancellationToken cancellationToken = default)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();
            var uri = new UnityAPIRequestUri("api/console/access/gsm/{gsmKey}/addadminstatus".Replace("{gsmKey}", request.GsmKey ?? ""));
            // A GET has no body, so both emails go into the query string, URL-encoded.
            uri.AddParameterUrlEncoded("userEmail", request.UserEmail);
            uri.AddParameterUrlEncoded("confirmEmail", request.ConfirmEmail);
            return await SDKClient
                .ExecuteGetRequestAsync<GetAddAdminStatusResponse>(uri, true, cancellationToken)
                .ConfigureAwait(false);
        }
    }
}
