using System;

namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// The timings of the underlying web service request
    /// </summary>
    public class UnityAPIRequestTiming
    {
        /// <summary>
        /// The time the request started
        /// </summary>
        public DateTime Start { get; internal set; }

        /// <summary>
        /// The time the request ended
        /// </summary>
        public DateTime End { get; internal set; }

        /// <summary>
        /// The duration of the request; should always equal End - Start
        /// </summary>
        public TimeSpan Duration { get; internal set; }
    }
}
