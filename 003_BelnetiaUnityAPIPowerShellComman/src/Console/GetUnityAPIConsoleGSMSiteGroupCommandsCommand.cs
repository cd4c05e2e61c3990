using System;
using System.Management.Automation;
using System.Threading.Tasks;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console {
    /// <summary>
    /// <para type="synopsis">Returns the detailed command history of all endpoints in a site group.
    /// This API call returns the endpoint-targeted commands issued for endpoints in a GSM site group, where available.
    /// Only PAID GSM Features: Agent Health Monitoring App, Cleanup &amp; Disinfection, Remote Access
    /// Tools for endpoints in the site group are listed. To query a manual paid feature
    /// (Forensic Search, Disable Endpoint, Enable Endpoint, Override Manual Quarantine, Power Control,
    /// Whitelisting Additions and Changes, Network Troubleshooting Toolkit), see GSM\{GsmKey}\Sites\{SiteId}\PowerShellHistory.
    /// Please note that only data related to the last 3 months is available.
    /// If a time span of more than 3 months is defined, a 422 error will be returned,
    /// indicating that the time span needs to be changed.
    /// 
    /// Required Permission Set:
    /// lic:gsm:v1:admins:full-access or lic:{gsmKey}:gsm:v1:admins:full-access
    /// lic:gsm:v1:admins:view or lic:{gsmKey}:gsm:v1:admins:view.
    /// if GSM admin has Currently Selected Site set to Yes, than also add
    /// lic:gsm:v1:sites:{siteId}:full-access or lic:{gsmKey}:gsm:v1:sites:{siteId}:full-access
    /// lic:gsm:v1:sites:{siteId}:view or lic:{gsmKey}:gsm:v1:sites:{siteId}:view</para>
    /// </summary>
    [Alias( "Get-UnityAPIConsoleGSMGroupCommands")]
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteGroupCommands")]
    public class GetUnityAPIConsoleGSMSiteGroupCommandsCommand : UnityAPICmdletBase {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String SiteId { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GroupId { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public System.String Command { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public System.String CommandState { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<System.DateTime> StartDate { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<System.DateTime> EndDate { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public System.String Order { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public System.String OrderDirection { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<System.Int32> PageSize { get; set; }
        /// <summary>
        /// The base class builds file names from this value, so each cmdlet keeps its saved pages
        /// under its own class name.
        /// </summary>
        protected override string SerialatorFilename => nameof(GetUnityAPIConsoleGSMSiteGroupCommandsCommand);
        protected override void GetDataAndWriteToPipeline() {
            try {
                // When the base class can replay saved data it writes it and returns true; on that
                // path no request is made to the service.
                if ( GetDataAndWriteToPipelineTryFromSerialator<GetSiteGroupCommandsResponse>(enableMultiParts: true) ) {
                    return;
                }
                // Clears files from an earlier run before fetching, so that pages left over from a
                // longer result set are not mixed with the new ones.
                Serialator.DeleteFilesIncludingParts("", SerialatorFilename, "json");

                GetSiteGroupCommandsResponse response = null;


                var client = UnityAPIClient.GetConsoleGsmClient();
                if ( client == null ) {
                    throw new Exception("Console client object could not be instantiated.");
                }

                Task<GetSiteGroupCommandsResponse> task;
                var request = new GetSiteGroupCommandsRequest {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    GroupId = GroupId,
                    Command = Command,
                    CommandState = CommandState,
                    StartDate = StartDate,
                    EndDate = EndDate,
                    Order = Order,
                    OrderDirection = OrderDirection,
                    PageSize = PageSize,
                    PageNr = 1
                };
                // A do-while always sends at least one request, so an empty result still yields
                // one response object and one saved file.
                do {
                    task = client.GetSiteGroupCommandsAsync(request, cancellationToken: StopCmdletProcessing.Token);
                    response = task.Result;
                    // Files are numbered from zero while pages are numbered from one: page 1 is
                    // saved as part 0 and page 3 as part 2.
                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, (request.PageNr ?? 1) - 1, "json"), o: response);
                    // Each page is written to the pipeline as soon as it is saved, so callers can
                    // consume it before later pages are fetched.
                    WriteObject(response);
                    // The same request object is sent again with only the page number raised, so
                    // the filters stay identical across pages.
                    ++request.PageNr;
                } while ( response.TotalAvailable > response.PageNr * response.PageSize );
            }
            catch ( AggregateException ae ) {
                // Handle rethrows the first inner exception, so the caller sees the service error
                // itself rather than the AggregateException wrapping it from Task.Result.
                ae.Handle(x => {
                    throw x;
                });
            }
        }
    }
}
