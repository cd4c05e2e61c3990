using System;
using System.Management.Automation;
using System.Threading.Tasks;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console {
    /// <summary>
    /// <para type="synopsis">Returns the wsat phishing activity for the site.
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
    [Alias( "Get-UnityAPIConsoleGSMWSATPhishingActivitySite")]
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteWSATPhishingCampaignsActivity")]
    public class GetUnityAPIConsoleGSMSiteWSATPhishingCampaignsActivityCommand : UnityAPICmdletBase {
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
        protected override string SerialatorFilename => nameof(GetUnityAPIConsoleGSMSiteWSATPhishingCampaignsActivityCommand);
        protected override void GetDataAndWriteToPipeline() {
            try {
                // Activity comes back in one unpaged response, so there are no part files to
                // remove first.
                if ( GetDataAndWriteToPipelineTryFromSerialator<GetSiteWsatPhishingCampaignsActivityResponse>(enableMultiParts: false) ) {
                    return;
                }

                GetSiteWsatPhishingCampaignsActivityResponse response = null;


                var client = UnityAPIClient.GetConsoleGsmClient();
                if ( client == null ) {
                    throw new Exception("Console client object could not be instantiated.");
                }

                Task<GetSiteWsatPhishingCampaignsActivityResponse> task;
                var request = new GetSiteWsatPhishingCampaignsActivityRequest {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    StartDate = StartDate,
                    EndDate = EndDate
                };
                // The date range goes to the server unchanged; it is not checked here against any
                // limit.
                task = client.GetSiteWsatPhishingCampaignsActivityAsync(request, cancellationToken: StopCmdletProcessing.Token);
                response = task.Result;
                // Part index -1 marks the single response file.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, -1, "json"), o: response);
                WriteObject(response);
            }
            catch ( AggregateException ae ) {
                // Failures reach the caller as the inner exception from the task.
                ae.Handle(x => {
                    throw x;
                });
            }
        }
    }
}
