using System;
using System.Management.Automation;
using System.Threading.Tasks;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console {
    /// <summary>
    /// <para type="synopsis">Returns the history of Site Group threats.
    /// Update: By default only the infected applications threat types are returned.
    /// To include unusual threat types value should be included in ReturnedInfo parameter.
    /// Please note that only data related to the last 3 months is available.
    /// If a time span of more than 3 months is defined a 422 error will be returned,
    /// indicating that the time span needs to be changed.
    /// 
    /// Required Permission Set:
    /// lic:gsm:v1:admins:full-access or lic:{gsmKey}:gsm:v1:admins:full-access
    /// lic:gsm:v1:admins:view or lic:{gsmKey}:gsm:v1:admins:view.
    /// if GSM admin has Currently Selected Site set to Yes, than also add
    /// lic:gsm:v1:sites:{siteId}:full-access or lic:{gsmKey}:gsm:v1:sites:{siteId}:full-access
    /// lic:gsm:v1:sites:{siteId}:view or lic:{gsmKey}:gsm:v1:sites:{siteId}:view</para>
    /// </summary>
    [Alias( "Get-UnityAPIConsoleGSMThreatHistorySiteGroup")]
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteGroupThreatHistory")]
    public class GetUnityAPIConsoleGSMSiteGroupThreatHistoryCommand : UnityAPICmdletBase {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String SiteId { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GroupId { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<System.DateTime> StartDate { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<System.DateTime> EndDate { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public System.String ReturnedInfo { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<System.Int32> PageSize { get; set; }
        protected override string SerialatorFilename => nameof(GetUnityAPIConsoleGSMSiteGroupThreatHistoryCommand);
        protected override void GetDataAndWriteToPipeline() {
            try {
                // A true result means saved data was replayed to the pipeline and no request is
                // needed.
                if ( GetDataAndWriteToPipelineTryFromSerialator<GetSiteGroupThreatHistoryResponse>(enableMultiParts: true) ) {
                    return;
                }
                // Removes earlier part files, since this run may produce fewer pages than the last
                // one.
                Serialator.DeleteFilesIncludingParts("", SerialatorFilename, "json");

                // A separate counter drives both the request page and the file index, and a new
                // request is built for every page.
                Int32 pageNr = 1;
                GetSiteGroupThreatHistoryResponse response = null;

                var client = UnityAPIClient.GetConsoleGsmClient();
                if ( client == null ) {
                    throw new Exception("Console client object could not be instantiated.");
                }

                Task<GetSiteGroupThreatHistoryResponse> task;
                // At least one page is always fetched, even when the history is empty.
                do {
                    var request = new GetSiteGroupThreatHistoryRequest {
                        GsmKey = GsmKey,
                        SiteId = SiteId,
                        GroupId = GroupId,
                        StartDate = StartDate,
                        EndDate = EndDate,
                        ReturnedInfo = ReturnedInfo,
                        PageSize = PageSize,
                        PageNr = pageNr
                    };
                    task = client.GetSiteGroupThreatHistoryAsync(request, cancellationToken: StopCmdletProcessing.Token);
                    response = task.Result;
                    // Files are zero-based: page 1 is stored as part 0.
                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, pageNr - 1, "json"), o: response);
                    WriteObject(response);
                    ++pageNr;
                }
                while ( response.MoreAvailable.HasValue && response.MoreAvailable == true );
            }
            catch ( AggregateException ae ) {
                // Rethrows the first inner exception so the service error surfaces directly.
                ae.Handle(x => {
                    throw x;
                });
            }
        }
    }
}
