using System;
using System.Runtime.Serialization;
using System.Runtime.Versioning;

namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// Indicates that the SDK could not renew an access token using the existing refresh token.
    /// This commonly occurs when the token is intentionally revoked due to a user password change event.
    /// User operation should be to re-login via `UnityAPISDKCredentials.CreateFromPasswordAuthenticationAsync()`
    /// with the credentials of the user.
    /// </summary>
    [Serializable]
    public class UnityAPISDKRefreshFailedException : UnityAPIException
    {
        protected UnityAPISDKRefreshFailedException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        public UnityAPISDKRefreshFailedException() { }

        public UnityAPISDKRefreshFailedException(string message) : base(message) { }

        public UnityAPISDKRefreshFailedException(string message, Exception inner) : base(message, inner) { }
    }
}
