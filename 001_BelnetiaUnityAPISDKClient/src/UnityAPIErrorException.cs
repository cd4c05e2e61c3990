using Belnetia.UnityAPI.SDK;
using System;
using System.Collections.Generic;
using System.Linq;
using ThirdParty.Json.LitJson;

namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// Defines an exception representing an error response from the server
    /// </summary>
    [Serializable]
    public class UnityAPIErrorException : UnityAPIException
    {
        /// <summary>
        /// Constructor needed for serialization when exception propagates from a remoting server to the client.
        /// </summary>        
        protected UnityAPIErrorException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }        

        /// <summary>
        /// The HTTP status code returned by the server 
        /// </summary>
        public int StatusCode { get; internal set; }

        /// <summary>
        /// The raw response body returned by the server 
        /// </summary>
        public string ResponseString { get; internal set; }


        /// <summary>
        /// Gets the timings associated with this exception.  Will be populated unless CaptureRequestTimings is set to
        /// false in the client configuration, AND the exception did not occur due to validation errors before the
        /// request was sent.
        /// </summary>
        public IEnumerable<UnityAPIRequestTiming> Timings { get; internal set;  }

        /// <summary>
        /// Gets the duration of the entire request, inclusing retries. Will be populated unless CaptureRequestTimings is set to
        /// false in the client configuration, AND the exception did not occur due to validation errors before the
        /// request was sent.
        /// </summary>
        public TimeSpan TotalDuration { get; internal set; }

        /// <summary>
        /// The number of re-tries made before an error response was returned from the server. Will be populated unless
        /// CaptureRequestTimings is set to false in the client configuration, AND the exception did not occur due to 
        /// validation errors before the request was sent.
        /// </summary>
        public int NumRetries { get; internal set; }

        /// <summary>
        /// Deserialized version of the ResponseString, if possible. Will be null if the ResponseString could not be deserialized.
        /// This can be used to get additional information about the exception.
        /// </summary>
        /// <returns>A deserialized version of the ResponseString, if possible; otherwise, null.</returns>
        public UnityAPIErrorResponse ErrorResponse { get; internal set; }

        /// <summary>
        /// Instantiates the UnityAPIErrorException class.
        /// </summary>
        public UnityAPIErrorException()
            : base()
        {
        }
        /// <summary>
        /// Instantiates the UnityAPIErrorException class with the given exception message.
        /// </summary>
        /// <param name="message">The exception message</param>
        public UnityAPIErrorException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Instantiates the UnityAPIErrorException class with the given exception information.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="statusCode">The HTTP status returned by the server</param>
        /// <param name="responseString">The serialized content returned by the server</param>
        public UnityAPIErrorException(string message, int statusCode, string responseString)
            : base(message)
        {
            // Status and raw body are set before parsing so they are present even if every parse
            // attempt fails.
            StatusCode = statusCode;
            ResponseString = responseString;
            // Three body shapes are tried in order, each only if the previous threw; the general
            // shape comes first so the common case pays for one parse.
            try
            {
                // This will work all in cases except when the exception is an "Internal Error" for Model or Mapping States
                ErrorResponse = JsonMapper.ToObject<UnityAPIErrorResponse>(responseString);

            }
            catch (Exception ex)
            {
                // Second shape: AdditionalInformation is a map from a name to a list of field
                // errors.
                try
                {
                    // This will catch cases when the exception is an "Internal Error" for Model or Mapping States
                    UnityAPIErrorResponseInternalModelOrMappingState internalResponse = JsonMapper.ToObject<UnityAPIErrorResponseInternalModelOrMappingState>(responseString);
                    // Any exception from the conversion, not only from parsing, also falls through
                    // to the next shape.
                    ErrorResponse = internalResponse.ToUnityAPIErrorResponse();

                }
                catch (Exception eex)
                {
                    // Third shape: AdditionalInformation is an object with a numeric Code and a
                    // list of field messages.
                    try
                    {
                        // This will catch cases when the error carries a code and a list of field messages
                        UnityAPIErrorResponseInternalCodeAndErrors internalResponse = JsonMapper.ToObject<UnityAPIErrorResponseInternalCodeAndErrors>(responseString);
                        // If AdditionalInformation is missing, the conversion throws and is
                        // handled like a parse failure.
                        ErrorResponse = internalResponse.ToUnityAPIErrorResponse();

                    }
                    catch (Exception eeex)
                    {
                        // Could not deserialize
                        throw new UnityAPIErrorException("Unable to deserialize error response (" + eeex.Message + ").", statusCode, responseString, eeex);
                    }
                }
            }
        }

        /// <summary>
        /// Instantiates the UnityAPIErrorException class with the given exception message and inner exception.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="inner">The inner exception</param>
        public UnityAPIErrorException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Instantiates the UnityAPIErrorException class with the given exception information.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="statusCode">The HTTP status returned by the server</param>
        /// <param name="responseString">The serialized content returned by the server</param>
        /// <param name="inner">The inner exception</param>
        protected UnityAPIErrorException(string message, int statusCode, string responseString, Exception inner)
            : base(message, inner)
        {
            // ErrorResponse is left null here; no parsing is attempted on this path.
            StatusCode = statusCode;
            ResponseString = responseString;
        }
    }

    // Type used to deserialize field validation errors
    public class UnityAPIErrorAdditionInformationFieldErrors
    {
        /// <summary>
        /// The API resource property with the validation error
        /// </summary>
        public string Field { get; set; }

        /// <summary>
        /// The corresponding error messages
        /// </summary>
        public IEnumerable<string> Errors { get; private set; }
    }

    /// <summary>
    /// Field-and-message pair read from the Errors list of the code-and-errors shape.
    /// </summary>
    public class UnityAPIErrorAdditionInformationFieldMessage
    {
        public string Field { get; set; }
        public string Message { get; set; }
    }

    // Private-type to deserialize error responses
    internal class UnityAPIErrorResponseInternal
    {
        /// <summary>
        /// The HTTP status code
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// The request Id
        /// </summary>
        public string RequestId { get; set; }

        /// <summary>
        /// Short name for the error
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// The error message
        /// </summary>
        public string Error_Description { get; set; }
    }
    /// <summary>
    /// Object form of AdditionalInformation in the code-and-errors shape.
    /// </summary>
    internal class UnityAPIErrorResponseInternalCodeAndErrorsObject
    {
        /// <summary>
        /// The error code
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// Private setter; filled only by the JSON mapper.
        /// </summary>
        public IEnumerable<UnityAPIErrorAdditionInformationFieldMessage> Errors { get; private set; }
    }
    /// <summary>
    /// Error body whose AdditionalInformation is a single object rather than a map.
    /// </summary>
    internal class UnityAPIErrorResponseInternalCodeAndErrors : UnityAPIErrorResponseInternal
    {
        /// <summary>
        /// Additional, long form information about the error
        /// </summary>
        public UnityAPIErrorResponseInternalCodeAndErrorsObject AdditionalInformation { get; private set; }
        /// <summary>
        /// Flattens the nested object into the dictionary form that UnityAPIErrorResponse exposes.
        /// </summary>
        public UnityAPIErrorResponse ToUnityAPIErrorResponse()
        {
            var additionInformation = ToObjectDictionary();
            return new UnityAPIErrorResponse(additionInformation)
            {
                RequestId = this.RequestId,
                StatusCode = this.StatusCode,
                Error = this.Error,
                Error_Description = this.Error_Description
            };
        }
        /// <summary>
        /// Produces exactly two keys, "Code" and "Errors"; the Errors value keeps its original
        /// sequence type.
        /// </summary>
        private Dictionary<string, Object> ToObjectDictionary()
        {
            var dic = new Dictionary<string, Object>();
            dic.Add("Code", AdditionalInformation.Code);
            dic.Add("Errors", AdditionalInformation.Errors);

            return dic;

        }
    }

    /// <summary>
    /// Error body whose AdditionalInformation maps names to lists of field errors.
    /// </summary>
    internal class UnityAPIErrorResponseInternalModelOrMappingState : UnityAPIErrorResponseInternal
    {
        /// <summary>
        /// Additional, long form information about the error
        /// </summary>
        public IDictionary<string, IEnumerable<UnityAPIErrorAdditionInformationFieldErrors>> AdditionalInformation { get; private set; }
        /// <summary>
        /// Converts an UnityAPIErrorResponseInternalModelOrMappingState to an UnityAPIErrorResponse
        /// </summary>
        /// <returns>An UnityAPIErrorResponse</returns>
        public UnityAPIErrorResponse ToUnityAPIErrorResponse()
        {
            // Copies the shared header fields; only AdditionalInformation changes form.
            var additionInformation = ToObjectDictionary();
            return new UnityAPIErrorResponse(additionInformation)
            {
                RequestId = this.RequestId,
                StatusCode = this.StatusCode,
                Error = this.Error,
                Error_Description = this.Error_Description
            };
        }
        /// <summary>
        /// Copies the map into a new dictionary with values boxed as object; duplicate keys cannot
        /// occur since the source is already a dictionary.
        /// </summary>
        private Dictionary<string, Object> ToObjectDictionary()
        {
            return AdditionalInformation.ToDictionary(kvp => kvp.Key, kvp => (object)kvp.Value);
        }
    }

    /// <summary>
    /// Defines an error response from the server. 
    /// </summary>
    public class UnityAPIErrorResponse
    {
        /// <summary>
        /// Constructor only there to support deserialization, do not use
        /// </summary>
        public UnityAPIErrorResponse() {}

        /// <summary>
        /// Constructor for additional information
        /// </summary>
        /// <param name="additionalInfo">Addition Information is a dictionary of additional response</param>        
        internal UnityAPIErrorResponse(IDictionary<string, Object> additionalInfo)
        {
            // Only this constructor sets AdditionalInformation; the parameterless one leaves it
            // null.
            AdditionalInformation = additionalInfo;
        }
        
        /// <summary>
        /// The HTTP status code
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// The request Id
        /// </summary>
        public string RequestId { get; set; }

        /// <summary>
        /// Short name for the error
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// The error message
        /// </summary>
        public string Error_Description { get; set; }

        /// <summary>
        /// Additional, long form information about the error
        /// </summary>
        public IDictionary<string, Object> AdditionalInformation { get; private set; }
    }
}
