using System;
using System.Management.Automation;
using System.Threading.Tasks;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console {
    /// <summary>
    /// <para type="synopsis">Returns a list of all groups.
    /// In Older GSM, only SiteId 0 is possible. In NextGen GSM, any site
    /// can have groups (within the global settings of the respective site)
    /// 
    /// Required Permission Set:
    /// lic:gsm:v1:admins:full-access or lic:{gsmKey}:gsm:v1:admins:full-access
    /// lic:gsm:v1:admins:view or lic:{gsmKey}:gsm:v1:admins:view.
    /// if GSM admin has Currently Selected Site set to Yes, than also add
    /// lic:gsm:v1:sites:{siteId}:full-access or lic:{gsmKey}:gsm:v1:sites:{siteId}:full-access
    /// lic:gsm:v1:sites:{siteId}:view or lic:{gsmKey}:gsm:v1:sites:{siteId}:view</para>
    /// </summary>

    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteGroups")]
    public class GetUnityAPIConsoleGSMSiteGroupsCommand : UnityAPICmdletBase {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String SiteId { get; set; }
        protected override string SerialatorFilename => nameof(GetUnityAPIConsoleGSMSiteGroupsCommand);
        protected override void GetDataAndWriteToPipeline() {
            try {
                // A single response is written to one file, which is replaced on each run, so
                // earlier files are not deleted first.
                if ( GetDataAndWriteToPipelineTryFromSerialator<GetSiteGroupsResponse>(enableMultiParts: false) ) {
                    return;
                }

                var client = UnityAPIClient.GetConsoleGsmClient();
                if ( client == null ) {
                    throw new Exception("Console client object could not be instantiated.");
                }

                Task<GetSiteGroupsResponse> task;
                var request = new GetSiteGroupsRequest {
                    GsmKey = GsmKey,
                    SiteId = SiteId
                };
                // Blocking on Result keeps the cmdlet synchronous, and stopping the cmdlet cancels
                // the request through the token.
                task = client.GetSiteGroupsAsync(request, cancellationToken: StopCmdletProcessing.Token);
                var response = task.Result;
                // Part index -1 marks a single, unpaged response rather than a numbered page.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, -1, "json"), o: response);
                WriteObject(response);
            }
            catch ( AggregateException ae ) {
                // Unwraps the AggregateException from Task.Result and rethrows the first inner
                // exception.
                ae.Handle(x => {
                    throw x;
                });
            }
        }
    }
}
