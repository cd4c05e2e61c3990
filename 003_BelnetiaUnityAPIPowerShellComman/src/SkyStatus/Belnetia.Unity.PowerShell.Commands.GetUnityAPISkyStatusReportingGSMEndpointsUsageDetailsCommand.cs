using System;
using System.Management.Automation;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
    /// <summary>
    /// Get-UnityAPISkyStatusReportingGSMEndpointsUsageDetails
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPISkyStatusReportingGSMEndpointsUsageDetails")]
    [Alias("Get-UnityAPISkyStatusReportingEndpointUsageEndpoints")]
    public class GetUnityAPISkyStatusReportingGSMEndpointsUsageDetailsCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string ReportType { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? EffectiveDate { get; set; }

        protected override string SerialatorFilename
        {
            get { return "GetUnityAPISkyStatusReportingGSMEndpointsUsageDetailsCommand"; }
        }

        /// <summary>
        /// Fetches usage details page by page until the report's continuation token is null.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // Null on the first request, so the first page is asked for with no token.
                string continuationToken = null;

                // Try to get from Serialator
                if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmEndpointsUsageDetailsResponse>(true))
                {
                    return;
                }

                GetGsmEndpointsUsageDetailsResponse response = null;
                // Each page is saved as its own part, starting at part 0 where the reader starts.
                var partNumber = 0;

                // Get the SkyStatusClient factory object for the SDK Client object
                var skystatusClient = UnityAPIClient.GetSkyStatusReportingClient() ?? throw new Exception("SkyStatus client object could not be instantiated.");

                do
                {
                    // A new request is built for each page, with only the token changing between
                    // them.
                    var request = new GetGsmEndpointsUsageDetailsRequest
                    {
                        GsmKey = GsmKey,
                        ReportType = ReportType,
                        EffectiveDate = EffectiveDate,
                        Continuation = continuationToken
                    };

                    // Call the API method
                    response = skystatusClient.GetGsmEndpointsUsageDetailsAsync(request, StopCmdletProcessing.Token).Result;
                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, partNumber++), response); // Save the Serialator file

                    // Return the response object to the client
                    WriteObject(response);

                    // The token is read from ReportInfo, so a response without ReportInfo throws a
                    // NullReferenceException here.
                    continuationToken = response.ReportInfo.ContinuationToken;
                }
                while (continuationToken != null);
            }
            catch (AggregateException aggregateException)
            {
                // Rethrows the first inner exception so the API error is not hidden inside the
                // wrapper.
                aggregateException.Handle(x =>
                {
                    // WriteError() to allow execution to continue, or allow throw to bring down execution
                    throw x;
                });
            }
        }
    }
}
