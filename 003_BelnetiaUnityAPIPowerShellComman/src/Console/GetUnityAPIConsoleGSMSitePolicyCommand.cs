/*
 * Fetches the details of a single policy, identified by GSM key, site and policy id, with one
 * request. The response is written to the pipeline and saved as a single JSON file. When the base
 * serializer helper returns true, the method returns before contacting the service.
 */
using System;
using System.Management.Automation;
using System.Threading.Tasks;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console {
    /// <summary>
    /// <para type="synopsis">Returns details for a given policy.
    /// 
    /// Required Permission Set:
    /// lic:gsm:v1:admins:full-access or lic:{gsmKey}:gsm:v1:admins:full-access
    /// lic:gsm:v1:admins:view or lic:{gsmKey}:gsm:v1:admins:view.
    /// if GSM admin has Currently Selected Site set to Yes, than also add
    /// lic:gsm:v1:sites:{siteId}:full-access or lic:{gsmKey}:gsm:v1:sites:{siteId}:full-access
    /// lic:gsm:v1:sites:{siteId}:view or lic:{gsmKey}:gsm:v1:sites:{siteId}:view</para>
    /// </summary>

    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSitePolicy")]
    public class GetUnityAPIConsoleGSMSitePolicyCommand : UnityAPICmdletBase {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String SiteId { get; set; }
        /// <summary>
        /// PolicyId is mandatory because it selects the one policy that the request asks for.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String PolicyId { get; set; }
        /// <summary>
        /// nameof keeps the file base name equal to the class name.
        /// </summary>
        protected override string SerialatorFilename => nameof(GetUnityAPIConsoleGSMSitePolicyCommand);
        protected override void GetDataAndWriteToPipeline() {
            try {
                // A single-part read matches the one file written below with index -1.
                if ( GetDataAndWriteToPipelineTryFromSerialator<GetSitePolicyResponse>(enableMultiParts: false) ) {
                    return;
                }

                var client = UnityAPIClient.GetConsoleGsmClient();
                if ( client == null ) {
                    // A missing client fails here before a request is built.
                    throw new Exception("Console client object could not be instantiated.");
                }

                Task<GetSitePolicyResponse> task;
                // All three identifiers come directly from the mandatory parameters and are not
                // checked locally.
                var request = new GetSitePolicyRequest {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    PolicyId = PolicyId
                };
                task = client.GetSitePolicyAsync(request, cancellationToken: StopCmdletProcessing.Token);
                var response = task.Result;
                // Index -1 means no page number, because this call returns only one response.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, -1, "json"), o: response);
                WriteObject(response);
            }
            catch ( AggregateException ae ) {
                // Rethrowing the first inner exception replaces the AggregateException that
                // task.Result raises.
                ae.Handle(x => {
                    throw x;
                });
            }
        }
    }
}
