/*
 * One command run on an endpoint, with the same fields as the site-wide command entry.
 */
using System;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteEndpointCommandsResponseCommand
    {
        public DateTime? DateRequested { get; private set; }
        public string EndpointId { get; private set; }
        public string HostName { get; private set; }
        public DateTime? StartDate { get; private set; }
        public DateTime? EndDate { get; private set; }
        public string Command { get; private set; }
        public string Parameters { get; private set; }
        /// <summary>
        /// Unset state reads as 0, which is not among the codes listed on
        /// GetSiteEndpointCommandsResponse.
        /// </summary>
        public int CommandState { get; private set; }
    }
}
