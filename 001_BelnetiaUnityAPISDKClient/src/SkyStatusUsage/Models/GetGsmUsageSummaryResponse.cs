namespace Belnetia.UnityAPI.SDK.Client.SkyStatusUsage.Models
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides the output information for the response.
    /// </summary>
    public class GetGsmUsageSummaryResponse : UnityAPIResponse
    {
        /// <summary>
        /// Gets the continuation token, null if no more results.
        /// </summary>
        public string ContinuationToken
        {
            // Private setter: callers cannot change the token, so it only reflects what the
            // response carried; copy it into the next request's Continuation to fetch the
            // following page.
            get;
            private set;
        }

        /// <summary>
        /// Gets the continuation URI to the SDK endpoint for furture results. This will be null if no more results.
        /// </summary>
        public string ContinuationURI
        {
            // Read-only to callers like the token; when null there is no further page, so a paging
            // loop should stop.
            get;
            private set;
        }

        /// <summary>
        /// Gets the date of the results
        /// </summary>
        public DateTime? Date
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets The results found for the criteria.
        /// </summary>
        public IEnumerable<GetGsmUsageSummaryResponseQueryResult> QueryResults
        {
            // Starts as an empty list, so a response with no results still enumerates without a
            // null check unless deserialization assigns null.
            get;
            private set;
        } = new List<GetGsmUsageSummaryResponseQueryResult>();
    }

    /// <summary>
    /// Provides information about a single query result item
    /// </summary>
    public class GetGsmUsageSummaryResponseQueryResult
    {
        /// <summary>
        /// Gets Key Code that the record is assocaited with.
        /// </summary>
        public string KC
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Period Information
        /// </summary>
        public IEnumerable<GetGsmUsageSummaryResponseQueryResultPeriodInfo> PeriodInfo
        {
            // Empty by default, so a result with no periods enumerates as zero items rather than
            // null.
            get;
            private set;
        } = new List<GetGsmUsageSummaryResponseQueryResultPeriodInfo>();
    }

    /// <summary>
    /// Provides information about a the period info for the result.
    /// </summary>
    public class GetGsmUsageSummaryResponseQueryResultPeriodInfo
    {
        /// <summary>
        /// Gets Number of days seen
        /// </summary>
        public int Period
        {
            // Number of days in the window, paired with Seen below; each entry is one such window
            // for the key code.
            get;
            private set;
        }

        /// <summary>
        /// Gets Count of seen endpoints
        /// </summary>
        public int Seen
        {
            get;
            private set;
        }
    }
}
