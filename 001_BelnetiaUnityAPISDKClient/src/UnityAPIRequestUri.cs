using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// Builds a relative request URI with query string parameters; converts implicitly to <code>Uri</code>.
    /// </summary>
    internal class UnityAPIRequestUri
    {
        /// <summary>
        /// The path is kept as given; it is never encoded.
        /// </summary>
        public UnityAPIRequestUri(string relativePath)
        {
            this.RelativePath = relativePath;
            this.Parameters = new Dictionary<string, string>();
        }

        public string RelativePath { get; private set; }
        public IDictionary<string, string> Parameters { get; private set; }

        /// <summary>
        /// Adds a query string parameter to the URI.
        /// </summary>
        /// <remarks>The parameter value is inserted into the query string as-is. Use
        /// AddParameterUrlEncoded(string key, object value) if you need to
        /// apply encoding to the value before it's inserted into the query
        /// string.
        /// </remarks>
        /// <param name="key">The parameter key.</param>
        /// <param name="value">The parameter value.</param>

        public void AddParameter(string key, string value)
        {
            // Goes through the collection Add of the dictionary, so a repeated key throws instead
            // of overwriting.
            Parameters.Add(new KeyValuePair<string, string>(key, value));
        }

        /// <summary>
        /// Adds a query string parameter to the URI, encoded as necessary (e.g. '+' to '%2b').
        /// </summary>	
        public void AddParameterUrlEncoded(string key, object value)
        {
            // A null value encodes to null, which ToString then leaves out of the query.
            Parameters.Add(new KeyValuePair<string, string>(key, UrlEncode(value)));
        }

        /// <summary>
        /// Parameters with null values are dropped, and the separator follows what was actually
        /// written, e.g. {a=null, b=1} gives "path?b=1".
        /// </summary>
        public override string ToString()
        {
            StringBuilder url = new StringBuilder();
            url.Append(RelativePath);
            if (Parameters.Count > 0)
            {
                bool hasAddedQueryString = false;
                foreach (KeyValuePair<string, string> kvp in Parameters)
                {
                    if (kvp.Value != null)
                    {
                        url.Append(hasAddedQueryString ? "&" : "?");
                        url.Append(kvp.Key);
                        url.Append("=");
                        url.Append(kvp.Value);
                        hasAddedQueryString = true;
                    }
                }
            }
            return url.ToString();
        }        

        public static implicit operator Uri(UnityAPIRequestUri obj)
        {
            // Relative kind, so the result must be combined with a base address before sending.
            return new Uri(obj.ToString(), UriKind.Relative);
        }
        
        private static string UrlEncode(object value)
        {
            if (value == null)
            {
                return WebUtility.UrlEncode(value as string);
            }
            else if (value is DateTime?)
            {
                // The "is DateTime?" test also matches a boxed DateTime, so both are converted to
                // UTC round-trip form, with a value of Unspecified kind treated as local time.
                var date = (DateTime)(value as DateTime?);
                date = date.ToUniversalTime();
                // Invariant culture plus "O" gives a stable shape like
                // yyyy-MM-ddTHH:mm:ss.fffffffZ; the colons are then percent-encoded.
                return WebUtility.UrlEncode(date.ToString("O", CultureInfo.InvariantCulture));
            }
            else
            {
                // Invariant culture keeps numbers culture-independent, e.g. 1.5 never becomes
                // "1,5".
                return WebUtility.UrlEncode(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }
    }
}
