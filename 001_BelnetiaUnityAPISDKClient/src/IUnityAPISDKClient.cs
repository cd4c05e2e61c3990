/*
 * Contract for the shared, disposable SDK client that service clients send their calls through. It
 * exposes credentials and access-token refresh, and takes a factory for service clients. It has
 * one generic request method for each HTTP verb, each returning a subtype of UnityAPIResponse.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Belnetia.UnityAPI.SDK.Client
{
    public interface IUnityAPISDKClient : IDisposable
    {
        bool AutoRefreshEnabled { get; }
        UnityAPISDKCredentials GetSDKCredentials();
        Task RefreshAccessTokenAsync(CancellationToken cancellationToken = default);
        void Disconnect();
        /// <summary>
        /// The caller passes a factory delegate, so the implementation decides when a TClient gets
        /// built.
        /// </summary>
        TClient GetOrAddServiceClient<TClient>(Func<TClient> fnCreateClient) where TClient : IUnityAPIServiceClient;
        /// <summary>
        /// needToken defaults to true. The new() constraint requires each TResponse type to have a
        /// parameterless constructor.
        /// </summary>
        Task<TResponse> ExecuteGetRequestAsync<TResponse>(Uri relativeUri, bool needToken = true, CancellationToken cancellationToken = default) where TResponse : UnityAPIResponse, new();
        Task<TResponse> ExecutePutRequestAsync<TRequest, TResponse>(Uri relativeUri, TRequest request, bool needToken = true, CancellationToken cancellationToken = default) where TRequest : UnityAPIRequest where TResponse : UnityAPIResponse, new();
        Task<TResponse> ExecutePostRequestAsync<TRequest, TResponse>(Uri relativeUri, TRequest request, bool needToken = true, CancellationToken cancellationToken = default) where TRequest : UnityAPIRequest where TResponse : UnityAPIResponse, new();
        Task<TResponse> ExecuteDeleteRequestAsync<TResponse>(Uri relativeUri, bool needToken = true, CancellationToken cancellationToken = default) where TResponse : UnityAPIResponse, new();
    }
}
