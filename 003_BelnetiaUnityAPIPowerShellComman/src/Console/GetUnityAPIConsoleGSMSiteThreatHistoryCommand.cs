using System;
using System.Management.Automation;
using System.Threading.Tasks;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console {
    /// <summary>
    /// <para type="synopsis">Returns the history of Site threats.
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
    [Alias( "Get-UnityAPIConsoleGSMThreatHistorySite")]
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteThreatHistory")]
    public class GetUnityAPIConsoleGSMSiteThreatHistoryCommand : UnityAPICmdletBase {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String SiteId { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<System.DateTime> StartDate { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<System.DateTime> EndDate { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public System.String ReturnedInfo { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<System.Int32> PageSize { get; set; }
        protected override string SerialatorFilename => nameof(GetUnityAPIConsoleGSMSiteThreatHistoryCommand);
        protected override void GetDataAndWriteToPipeline() {
            try {
                // Returns early when saved pages were replayed from files.
                if ( GetDataAndWriteToPipelineTryFromSerialator<GetSiteThreatHistoryResponse>(enableMultiParts: true) ) {
                    return;
                }
                // Part files from a previous run are removed so they are not read with this run's
                // pages.
                Serialator.DeleteFilesIncludingParts("", SerialatorFilename, "json");

                // Drives both the requested page and the file part index, and a new request is
                // built each time.
                Int32 pageNr = 1;
                GetSiteThreatHistoryResponse response = null;

                var client = UnityAPIClient.GetConsoleGsmClient();
                if ( client == null ) {
                    throw new Exception("Console client object could not be instantiated.");
                }

                Task<GetSiteThreatHistoryResponse> task;
                // The first page is always fetched, so one file exists even when no threats are
                // found.
                do {
                    var request = new GetSiteThreatHistoryRequest {
                        GsmKey = GsmKey,
                        SiteId = SiteId,
                        StartDate = StartDate,
                        EndDate = EndDate,
                        ReturnedInfo = ReturnedInfo,
                        PageSize = PageSize,
                        PageNr = pageNr
                    };
                    task = client.GetSiteThreatHistoryAsync(request, cancellationToken: StopCmdletProcessing.Token);
                    response = task.Result;
                    // Pages are numbered from one and files from zero, so page 1 is part 0.
                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, pageNr - 1, "json"), o: response);
                    WriteObject(response);
                    ++pageNr;
                }
                while ( response.MoreAvailable.HasValue && response.MoreAvailable == true );
            }
            catch ( AggregateException ae ) {
                // The first inner exception is rethrown rather than the AggregateException from
                // Task.Result.
                ae.Handle(x => {
                    throw x;
                });
            }
        }
    }
}
