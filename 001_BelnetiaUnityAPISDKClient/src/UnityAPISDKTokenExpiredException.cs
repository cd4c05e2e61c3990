using System;
using System.Runtime.Serialization;
using System.Runtime.Versioning;

namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// Indicates that the SDK's access token has expired.
    /// User operation should be to reconnect to the SDK via `UnityAPISDKClient()`.
    /// If auto-renew is enabled, this should never occur.
    /// </summary>
    [Serializable]
    public class UnityAPISDKTokenExpiredException : UnityAPIException
    {
         protected UnityAPISDKTokenExpiredException(SerializationInfo info, StreamingContext context) : base(info, context) {}

       public UnityAPISDKTokenExpiredException() { }

        public UnityAPISDKTokenExpiredException(string message) : base(message) { }

        public UnityAPISDKTokenExpiredException(string message, Exception inner) : base(message, inner) { }
    }
}
