/*
 * Response shape for a version query: product and release identifiers, one master component and a
 * sequence of further components. Each component has a name, version, url, signature and an
 * integer order.
 */
using System.Collections.Generic;

namespace GarsaTec.Client.SkyVersion.Models
{
    public class SkyVersionClientResponseModel
    {
        public string product { get; set; }

        public string version { get; set; }

        public string release { get; set; }

        public string releaseName { get; set; }

        public Component master;

        public IEnumerable<Component> components;

        public class Component
        {
            public string name { get; set; }

            public string version { get; set; }

            public string url { get; set; }

            public string signature { get; set; }

            public int order { get; set; }
        }
    }
}
