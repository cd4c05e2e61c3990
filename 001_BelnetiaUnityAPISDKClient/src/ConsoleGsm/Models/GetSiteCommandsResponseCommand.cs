/*
 * One command entry: request, start and end dates, target endpoint, command text with parameters,
 * and a numeric state.
 */
using System;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteCommandsResponseCommand
    {
        public DateTime? DateRequested { get; private set; }
        public string EndpointId { get; private set; }
        public string HostName { get; private set; }
        public DateTime? StartDate { get; private set; }
        public DateTime? EndDate { get; private set; }
        public string Command { get; private set; }
        public string Parameters { get; private set; }
        /// <summary>
        /// Non-nullable, so an unset state reads as 0, which is not among the codes listed on
        /// GetSiteCommandsResponse.
        /// </summary>
        public int CommandState { get; private set; }
    }
}
