/*
 * Read-only description of one command sent to an endpoint, with nullable request, start and end
 * times.
 */
using System;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupCommandsResponseCommand
    {
        public DateTime? DateRequested {
            get;
            private set;
        }

        public string EndpointId {
            get;
            private set;
        }

        public string HostName {
            get;
            private set;
        }

        public DateTime? StartDate {
            get;
            private set;
        }

        public DateTime? EndDate {
            get;
            private set;
        }

        public string Command {
            get;
            private set;
        }

        /// <summary>
        /// Kept as one raw string; nothing here parses it.
        /// </summary>
        public string Parameters {
            get;
            private set;
        }

        /// <summary>
        /// An int here, while the request filter of the same name is a string. An unset value reads
        /// 0.
        /// </summary>
        public int CommandState {
            get;
            private set;
        }
    }
}
