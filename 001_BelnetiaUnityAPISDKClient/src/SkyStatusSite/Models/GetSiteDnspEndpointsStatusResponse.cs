namespace Belnetia.UnityAPI.SDK.Client.SkyStatusSite.Models
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides the output information for the response.
    /// </summary>
    public class GetSiteDnspEndpointsStatusResponse : UnityAPIResponse
    {
        /// <summary>
        /// Gets the continuation token, null if no more results.
        /// </summary>
        public string ContinuationToken
        {
            // Private setter: copy it into the next request's Continuation to page onward; null
            // means this was the last page.
            get;
            private set;
        }

        /// <summary>
        /// Gets the continuation URI to the SDK endpoint for furture results. This will be null if no more results.
        /// </summary>
        public string ContinuationURI
        {
            // Null when there are no more results; paging should stop on null.
            get;
            private set;
        }

        /// <summary>
        /// Gets the results count
        /// </summary>
        public int Count
        {
            // Returned by the service; it need not match the whole result set across pages.
            get;
            private set;
        }

        /// <summary>
        /// Gets The results found for the criteria.
        /// </summary>
        public IEnumerable<GetSiteDnspEndpointsStatusResponseQueryResult> QueryResults
        {
            get;
            // Starts as an empty list, so an empty page enumerates without a null check unless
            // deserialization assigns null.
            private set;
        } = new List<GetSiteDnspEndpointsStatusResponseQueryResult>();
    }

    /// <summary>
    /// Provides information about a single query result item
    /// </summary>
    public class GetSiteDnspEndpointsStatusResponseQueryResult
    {
        /// <summary>
        /// Gets Host name of the endpoint.
        /// </summary>
        public string HostName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Virtual Machine
        /// </summary>
        public bool IsVirtualMachine
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets DNS Agent status
        /// </summary>
        public string DNSAgentStatus
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Installed date
        /// </summary>
        public DateTime InstalledDate
        {
            // Non-nullable, unlike UninstalledDate: a missing value reads as DateTime.MinValue
            // rather than null.
            get;
            private set;
        }

        /// <summary>
        /// Gets Uninstalled Date
        /// </summary>
        public DateTime? UninstalledDate
        {
            // Null when no uninstall is recorded.
            get;
            private set;
        }

        /// <summary>
        /// Gets Agent Version
        /// </summary>
        public string AgentVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Last seen at
        /// </summary>
        public DateTime? LastSeenDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Last modified date
        /// </summary>
        public DateTime? LastModifiedDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Traffic count For Last 24 Hours
        /// </summary>
        public long TrafficCountLast24Hours
        {
            // long rather than int, so large traffic counts do not overflow.
            get;
            private set;
        }

        /// <summary>
        /// Gets DNS Policy Id
        /// </summary>
        public string DNSPolicyID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets DNS Policy Name
        /// </summary>
        public string DNSPolicyName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Machine ID
        /// </summary>
        public string MachineID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Key Code that the record is assocaited with.
        /// </summary>
        public string KC
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets Master Key Code that the record is assocaited with.
        /// </summary>
        public string MasterKC
        {
            get;
            private set;
        }
    }
}
