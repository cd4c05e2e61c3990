/*
 * Declares the internal HTTP layer behind the service clients, with one generic method per verb
 * (GET, POST, PUT, DELETE). Each response type must derive from UnityAPIResponse and have a
 * parameterless constructor.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belnetia.UnityAPI.SDK.Client.HttpClient
{
    /// <summary>
    /// This interface and associated implementation ensures our calls to the REST API can be executed and black-box tested thoroughly.
    /// </summary>
    internal interface IUnityAPIHttpClient
    {
        /// <summary>
        /// The token defaults to null, so callers may omit it. GET and DELETE take only a uri, with
        /// no request object.
        /// </summary>
        Task<TResponse> GetAsync<TResponse>(string uri, string token = null, CancellationToken cancellationToken = default(CancellationToken))
            where TResponse : UnityAPIResponse, new();
        /// <summary>
        /// POST is the only verb with a urlEncode flag, and it defaults to false.
        /// </summary>
        Task<TResponse> PostAsync<TRequest, TResponse>(string uri, TRequest request, string token = null, bool urlEncode = false, CancellationToken cancellationToken = default(CancellationToken))
            where TRequest : UnityAPIRequest
            where TResponse : UnityAPIResponse, new();
        Task<TResponse> PutAsync<TRequest, TResponse>(string uri, TRequest request, string token = null, CancellationToken cancellationToken = default(CancellationToken))
            where TRequest : UnityAPIRequest
            where TResponse : UnityAPIResponse, new();
        Task<TResponse> DeleteAsync<TResponse>(string uri, string token = null, CancellationToken cancellationToken = default(CancellationToken))
            where TResponse : UnityAPIResponse, new();
    }
}
