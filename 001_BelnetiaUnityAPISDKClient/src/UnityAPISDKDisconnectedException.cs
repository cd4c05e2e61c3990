using System;
using System.Runtime.Serialization;
using System.Runtime.Versioning;

namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// Indicates that the operation can not be completed because the SDK is disconnceted.
    /// User operation should connect to the SDK to initialize a new SDK instance and attempt the operation again.
    /// </summary>
    [Serializable]
    public class UnityAPISDKDisconnectedException : UnityAPIException
    {
        protected UnityAPISDKDisconnectedException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        public UnityAPISDKDisconnectedException() { }

        public UnityAPISDKDisconnectedException(string message) : base(message) { }

        public UnityAPISDKDisconnectedException(string message, Exception inner) : base(message, inner) { }
    }
}
