/*
 * Exposes the shared SDK client that a service client sends its requests through.
 */
using System.Net.Http;

namespace Belnetia.UnityAPI.SDK.Client
{
    public interface IUnityAPIServiceClient
    {
        IUnityAPISDKClient SDKClient { get; }
    }
}
