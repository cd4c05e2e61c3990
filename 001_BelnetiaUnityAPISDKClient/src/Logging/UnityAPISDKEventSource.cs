/*
 * Gives the SDK one shared event source, reachable only through the static Log field because the
 * constructor is private. Each public method writes one event whose number matches its Event
 * attribute. Starts, completions and responses log at Informational, failures at Error, and client
 * error responses at Warning. Events 9 and 11 carry a second detailed message at Verbose, so
 * listeners at Informational never receive those details. TruncateString is a helper that callers
 * apply to payloads before passing them in.
 */
using System.Diagnostics.Tracing;

namespace Belnetia.UnityAPI.SDK.Logging
{
    /// <summary>
    /// The SDK's event source: every sign-in, token refresh, request and response is written as an
    /// event that an EventListener or a trace collector can pick up.
    /// </summary>
    [EventSource(Name = "Belnetia-UnityAPI-SDK")]
    internal sealed class UnityAPISDKEventSource : EventSource
    {
        /// <summary>
        /// Payloads longer than this are cut before they are logged.
        /// </summary>
        private const int MaxPayloadLength = 1024;

        /// <summary>
        /// The one instance that the SDK writes to.
        /// </summary>
        public static readonly UnityAPISDKEventSource Log = new UnityAPISDKEventSource();

        /// <summary>
        /// Private so that Log stays the only instance the SDK writes through.
        /// </summary>
        private UnityAPISDKEventSource()
        {
        }

        /// <summary>
        /// Cuts a long payload to MaxPayloadLength characters and marks the cut; null stays null.
        /// </summary>
        public static string TruncateString(string value)
        {
            // A value of at most 1024 characters is returned unchanged; for example, one of 1024
            // characters passes as it is.
            if (value == null || value.Length <= MaxPayloadLength)
            {
                return value;
            }

            // For example, a 1500-character payload becomes its first 1024 characters plus "...",
            // so 1027 characters are logged.
            return value.Substring(0, MaxPayloadLength) + "...";
        }

        #region Authentication

        /// <summary>
        /// The number passed to WriteEvent must equal the attribute's event number, and the
        /// arguments must follow the method's parameter order, because EventSource maps the payload
        /// onto the parameter names by position.
        /// </summary>
        [Event(1, Level = EventLevel.Informational)]
        public void UnityAuthClient_AuthenticateRequestStarted(string username, string clientId)
        {
            WriteEvent(1, username, clientId);
        }

        [Event(2, Level = EventLevel.Informational)]
        public void UnityAuthClient_AuthenticateRequestCompleted(string username, string clientId, string accessToken, string refreshToken)
        {
            // Completion events carry both tokens along with the user and client, so a listener
            // can match them to event 1.
            WriteEvent(2, username, clientId, accessToken, refreshToken);
        }

        [Event(3, Level = EventLevel.Error)]
        public void UnityAuthClient_AuthenticateRequestError(string username, string clientId, string error)
        {
            WriteEvent(3, username, clientId, error);
        }

        [Event(4, Level = EventLevel.Informational)]
        public void UnityAuthClient_RefreshTokenRequestStarted(string refreshToken, string clientId)
        {
            WriteEvent(4, refreshToken, clientId);
        }

        [Event(5, Level = EventLevel.Informational)]
        public void UnityAuthClient_RefreshTokenRequestCompleted(string refreshToken, string clientId, string accessToken, string newRefreshToken)
        {
            // The token that was sent and the newly issued one are logged side by side.
            WriteEvent(5, refreshToken, clientId, accessToken, newRefreshToken);
        }

        [Event(6, Level = EventLevel.Error)]
        public void UnityAuthClient_RefreshTokenRequestError(string refreshToken, string clientId, string error)
        {
            WriteEvent(6, refreshToken, clientId, error);
        }

        [Event(7, Level = EventLevel.Error)]
        public void UnityManagedAuthClient_GetAccessTokenError(string error)
        {
            WriteEvent(7, error);
        }

        #endregion

        #region Http client

        [Event(8, Level = EventLevel.Informational)]
        public void UnityHttpClient_Request(string message)
        {
            WriteEvent(8, message);
        }

        /// <summary>
        /// Informational event 8 logs the same request without the model's details.
        /// </summary>
        [Event(9, Level = EventLevel.Verbose)]
        public void UnityHttpClient_RequestWithModel(string message, string detailedMessage)
        {
            WriteEvent(9, message, detailedMessage);
        }

        [Event(10, Level = EventLevel.Informational)]
        public void UnityHttpClient_SuccessResponse(string message)
        {
            WriteEvent(10, message);
        }

        [Event(11, Level = EventLevel.Verbose)]
        public void HttpResponseSuccessVerbose(string message, string detailedMessage)
        {
            WriteEvent(11, message, detailedMessage);
        }

        [Event(12, Level = EventLevel.Warning)]
        public void UnityHttpClient_ClientErrorResponse(string message, int detailedMessage, string detailedMessage2)
        {
            // The int goes in as the event's second payload field, between the two strings.
            WriteEvent(12, message, detailedMessage, detailedMessage2);
        }

        [Event(13, Level = EventLevel.Error)]
        public void UnityHttpClient_ServiceErrorResponse(string message, int detailedMessage, string detailedMessage2)
        {
            // Same shape as event 12, but logged at Error instead of Warning.
            WriteEvent(13, message, detailedMessage, detailedMessage2);
        }

        #endregion
    }
}
