using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// The base class all API response classes descend from
    /// </summary>
    public class UnityAPIResponse
    {
        /// <summary>
        /// Collection of information about the underlying web service call, including the request Id
        /// </summary>
        public UnityAPIResponseMetadata ResponseMetadata { get; internal set; }
    }

    /// <summary>
    /// Contains metadata about the web service response, including the HTTP status code and a unique value
    /// used to identify the request for debugging purposes.
    /// </summary>
    public class UnityAPIResponseMetadata
    {
        /// <summary>
        /// Metadata starts empty rather than null, so readers can enumerate it without a null
        /// check.
        /// </summary>
        internal UnityAPIResponseMetadata()
        {
            Metadata = new Dictionary<string, string>();
        }

        /// <summary>
        /// The HTTP response status code.
        /// </summary>
        public int StatusCode { get; internal set; }

        /// <summary>
        /// A unique value used to identify the response's request associated with the response.
        /// </summary>
        public string RequestId { get; internal set; }

        /// <summary>
        /// Gets the timings associated with this response.  Will be populated unless CaptureRequestTimings is set to
        /// false in the client configuration.
        /// </summary>
        public IEnumerable<UnityAPIRequestTiming> Timings { get; internal set; }

        /// <summary>
        /// Gets the duration of the entire request, including retries. Will be populated unless CaptureRequestTimings is set to
        /// false in the client configuration.
        /// </summary>
        public TimeSpan TotalDuration { get; internal set; }

        /// <summary>
        /// The number of retries made to get successful response. Will be populated unless
        /// CaptureRequestTimings is set to false in the client configuration
        /// </summary>
        public int NumRetries { get; internal set; }

        /// <summary>
        /// A collection of header-name/value-pairs returned with the web service call.
        /// </summary>
        public IDictionary<string, string> Metadata { get; internal set; }
    }
}
