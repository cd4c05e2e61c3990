/*
 * Runs a site-level WSAT training campaigns activity query as a PowerShell cmdlet.
 * GetDataAndWriteToPipeline first lets the base class's serializer check supply the response.
 * Otherwise it gets the console client from the supplied SDK client and builds a request from the
 * bound parameters. It then blocks on the async call, hands the response to Serialator under a
 * name built from SerialatorFilename, and writes it to the pipeline.
 */
using System;
using System.Management.Automation;
using System.Collections.Concurrent;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteWSATTrainingCampaignsActivity")]
    [Alias("Get-UnityAPIConsoleGSMWSATTrainingActivitySite")]
    public class GetUnityAPIConsoleGSMSiteWSATTrainingCampaignsActivityCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SiteId { get; set; }
        /// <summary>
        /// Both dates are nullable, so an omitted date reaches the request as null rather than as a
        /// default DateTime value.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? StartDate { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// This is the base name passed to Serialator.BuildFileName when the response is saved;
        /// changing it changes the name the response is stored under.
        /// </summary>
        protected override string SerialatorFilename
        {
            get { return "GetUnityAPIConsoleGSMSiteWSATTrainingCampaignsActivityCommand"; }
        }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // When the base-class check reports true, the method returns here, and no client
                // call, serialization or pipeline write happens in this method.
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteWsatTrainingCampaignsActivityResponse>()) { return; }
                
                GetSiteWsatTrainingCampaignsActivityResponse response = null;

                Belnetia.UnityAPI.SDK.Client.ConsoleGsm.IConsoleGsmClient client = UnityAPIClient.GetConsoleGsmClient();
                if (client == null) 
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                var request = new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.GetSiteWsatTrainingCampaignsActivityRequest 
                { 
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    StartDate = StartDate,
                    EndDate = EndDate
                    
                };
                // .Result blocks until the task finishes; a faulted task surfaces as an
                // AggregateException, which is handled below.
                response = client.GetSiteWsatTrainingCampaignsActivityAsync(request, StopCmdletProcessing.Token).Result;

                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), response);
                WriteObject(response);
            }
            catch (AggregateException aggregateException)
            {
                // Handle calls the lambda for the inner exceptions, and throwing from it stops at
                // the first one and propagates it unchanged, so callers see the inner error rather
                // than the wrapper. The plain Exception thrown for a null client is not an
                // AggregateException and is not caught here.
                aggregateException.Handle((x) => 
                {
                    throw x;
                }); 
            }
        }
    }
}
