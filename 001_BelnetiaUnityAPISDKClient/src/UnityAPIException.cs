using System;
using System.Linq;

namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// Defines an exception thrown by the some part of the API SDK other than a UnityAPIErrorException.
    /// </summary>
    [Serializable]
    public class UnityAPIException : Exception
    {
        /// <summary>
        /// Constructor needed for serialization when exception propagates from a remoting server to the client.
        /// </summary>        
        protected UnityAPIException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Instantiates the UnityAPIException class.
        /// </summary>
        public UnityAPIException()
            : base()
        {
        }
        /// <summary>
        /// Instantiates the UnityAPIException class with the given exception message.
        /// </summary>
        /// <param name="message">The exception message</param>
        public UnityAPIException(string message)
            : base(message)
        {
        }       

        /// <summary>
        /// Instantiates the UnityAPIException class with the given exception message and inner exception.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="inner">The inner exception</param>
        public UnityAPIException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
