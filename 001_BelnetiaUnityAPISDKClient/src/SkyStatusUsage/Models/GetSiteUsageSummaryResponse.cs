namespace Belnetia.UnityAPI.SDK.Client.SkyStatusUsage.Models
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides the output information for the response.
    /// </summary>
    public class GetSiteUsageSummaryResponse : UnityAPIResponse
    {
        /// <summary>
        /// Gets the continuation token, null if no more results.
        /// </summary>
        public string ContinuationToken
        {
            // Private setter: callers cannot change the token; pass it as Continuation on the next
            // request to get the following page.
            get;
            private set;
        }

        /// <summary>
        /// Gets the continuation URI to the SDK endpoint for furture results. This will be null if no more results.
        /// </summary>
        public string ContinuationURI
        {
            // Null when no more pages remain; a paging loop should stop on null.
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
        public IEnumerable<GetSiteUsageSummaryResponseQueryResult> QueryResults
        {
            get;
            // Defaults to an empty list, so enumerating needs no null check when nothing is found
            // unless deserialization assigns null.
            private set;
        } = new List<GetSiteUsageSummaryResponseQueryResult>();
    }

    /// <summary>
    /// Provides information about a single query result item
    /// </summary>
    public class GetSiteUsageSummaryResponseQueryResult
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
        public IEnumerable<GetSiteUsageSummaryResponseQueryResultPeriodInfo> PeriodInfo
        {
            get;
            // Empty by default, so a result without periods yields zero items rather than null.
            private set;
        } = new List<GetSiteUsageSummaryResponseQueryResultPeriodInfo>();
    }

    /// <summary>
    /// Provides information about a the period info for the result.
    /// </summary>
    public class GetSiteUsageSummaryResponseQueryResultPeriodInfo
    {
        /// <summary>
        /// Gets Number of days seen
        /// </summary>
        public int Period
        {
            // Number of days in the window; Seen counts endpoints within that same window.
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
