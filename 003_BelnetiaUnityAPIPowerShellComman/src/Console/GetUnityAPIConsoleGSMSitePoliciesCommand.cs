/*
 * Fetches the policy summaries of one GSM site with a single request and writes the response to
 * the pipeline, also saving it as one JSON file. If the base serializer helper returns true, the
 * method ends before any client is created.
 */
using System;
using System.Management.Automation;
using System.Threading.Tasks;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console {
    /// <summary>
    /// <para type="synopsis">Returns a list of all policy summaries for a given GSM site.
    /// 
    /// Required Permission Set:
    /// lic:gsm:v1:admins:full-access or lic:{gsmKey}:gsm:v1:admins:full-access
    /// lic:gsm:v1:admins:view or lic:{gsmKey}:gsm:v1:admins:view.
    /// if GSM admin has Currently Selected Site set to Yes, than also add
    /// lic:gsm:v1:sites:{siteId}:full-access or lic:{gsmKey}:gsm:v1:sites:{siteId}:full-access
    /// lic:gsm:v1:sites:{siteId}:view or lic:{gsmKey}:gsm:v1:sites:{siteId}:view</para>
    /// </summary>

    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSitePolicies")]
    public class GetUnityAPIConsoleGSMSitePoliciesCommand : UnityAPICmdletBase {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String SiteId { get; set; }
        /// <summary>
        /// The class name is the file base name, so renaming the class changes where the response
        /// is written.
        /// </summary>
        protected override string SerialatorFilename => nameof(GetUnityAPIConsoleGSMSitePoliciesCommand);
        protected override void GetDataAndWriteToPipeline() {
            try {
                // enableMultiParts is false because this call never produces more than one saved
                // response.
                if ( GetDataAndWriteToPipelineTryFromSerialator<GetSitePoliciesResponse>(enableMultiParts: false) ) {
                    return;
                }

                var client = UnityAPIClient.GetConsoleGsmClient();
                if ( client == null ) {
                    // A plain Exception stops the cmdlet before any request is sent if the
                    // accessor returns null.
                    throw new Exception("Console client object could not be instantiated.");
                }

                Task<GetSitePoliciesResponse> task;
                var request = new GetSitePoliciesRequest {
                    GsmKey = GsmKey,
                    SiteId = SiteId
                };
                // Passing the stop token lets a stopped cmdlet cancel the pending request.
                task = client.GetSitePoliciesAsync(request, cancellationToken: StopCmdletProcessing.Token);
                var response = task.Result;
                // A part index of -1 is used here instead of a page-based index, since this call
                // is not paged.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, -1, "json"), o: response);
                WriteObject(response);
            }
            catch ( AggregateException ae ) {
                // Throwing the first inner exception unwraps the AggregateException produced by
                // Result, so the caller sees the original error.
                ae.Handle(x => {
                    throw x;
                });
            }
        }
    }
}
