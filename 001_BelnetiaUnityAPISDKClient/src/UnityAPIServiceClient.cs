/*
 * Holds the SDK client passed in at construction, which derived service clients reach through
 * SDKClient to send their requests.
 */
namespace Belnetia.UnityAPI.SDK.Client
{
    public class UnityAPIServiceClient : IUnityAPIServiceClient
    {
        private IUnityAPISDKClient _sdkClient;

        public UnityAPIServiceClient(IUnityAPISDKClient sdkClient)
        {
            _sdkClient = sdkClient;
        }

        public IUnityAPISDKClient SDKClient { get { return _sdkClient; } }
    }
}
