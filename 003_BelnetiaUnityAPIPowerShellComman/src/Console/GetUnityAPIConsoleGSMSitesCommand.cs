/*
 * Lists the sites of one GSM with a single unpaged request, writing the response to the pipeline
 * and saving it as one JSON file. The method returns early when the base serializer helper returns
 * true.
 */
using System;
using System.Management.Automation;
using System.Threading.Tasks;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console {
    /// <summary>
    /// <para type="synopsis">Returns a list of all sites in a GSM.
    /// 
    /// Required Permission Set:
    /// lic:gsm:v1:admins:full-access or lic:{gsmKey}:gsm:v1:admins:full-access
    /// lic:gsm:v1:admins:view or lic:{gsmKey}:gsm:v1:admins:view.</para>
    /// </summary>

    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSites")]
    public class GetUnityAPIConsoleGSMSitesCommand : UnityAPICmdletBase {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        /// <summary>
        /// GsmKey is the only input the request needs.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        protected override string SerialatorFilename => nameof(GetUnityAPIConsoleGSMSitesCommand);
        protected override void GetDataAndWriteToPipeline() {
            try {
                if ( GetDataAndWriteToPipelineTryFromSerialator<GetSitesResponse>(enableMultiParts: false) ) {
                    return;
                }

                var client = UnityAPIClient.GetConsoleGsmClient();
                if ( client == null ) {
                    // The method throws before sending anything if the client is null.
                    throw new Exception("Console client object could not be instantiated.");
                }

                Task<GetSitesResponse> task;
                var request = new GetSitesRequest {
                    GsmKey = GsmKey
                };
                task = client.GetSitesAsync(request, cancellationToken: StopCmdletProcessing.Token);
                var response = task.Result;
                // Index -1 is passed because there are no pages to number.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, -1, "json"), o: response);
                WriteObject(response);
            }
            catch ( AggregateException ae ) {
                // The first inner exception is thrown, so callers do not see the
                // AggregateException wrapper from task.Result.
                ae.Handle(x => {
                    throw x;
                });
            }
        }
    }
}
