/*
 * Fetches one usage summary report for a GSM key and writes it to the pipeline as a single object.
 * The base class's BeginProcessing creates StopCmdletProcessing first and then calls
 * GetDataAndWriteToPipeline. That method tries the single-part cache first and calls the reporting
 * client only on a miss. The response is saved under the unnumbered file name before it is written
 * out.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
    /// <summary>
    /// Get-UnityAPISkyStatusReportingGSMDNSPUsageSummary
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPISkyStatusReportingGSMDNSPUsageSummary")]
    [Alias("Get-UnityAPISkyStatusReportingDNSPUsageGSM")]
    public class GetUnityAPISkyStatusReportingGSMDNSPUsageSummaryCommand : UnityAPICmdletBase
    {
        /// <summary>
        /// If GetSkyStatusReportingClient returns null, a plain Exception is thrown, and the
        /// AggregateException handler below does not catch it.
        /// </summary>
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
            get { return "GetUnityAPISkyStatusReportingGSMDNSPUsageSummaryCommand"; }
        }

        protected override void GetDataAndWriteToPipeline()
        {
            // .Result blocks until the call ends and wraps any failure in an AggregateException,
            // including a cancellation that StopProcessing makes through
            // StopCmdletProcessing.Token.
            try
            {
                // Try to get from Serialator
                if (GetDataAndWriteToPipelineTryFromSerialator<GetGsmDnspUsageSummaryResponse>(false))
                {
                    return;
                }

                GetGsmDnspUsageSummaryResponse response = null;

                // Get the SkyStatusClient factory object for the SDK Client object
                var skystatusClient = UnityAPIClient.GetSkyStatusReportingClient() ?? throw new Exception("SkyStatus client object could not be instantiated.");

                var request = new GetGsmDnspUsageSummaryRequest
                {
                    GsmKey = GsmKey,
                    ReportType = ReportType,
                    EffectiveDate = EffectiveDate
                };

                // Call the API method
                response = skystatusClient.GetGsmDnspUsageSummaryAsync(request, StopCmdletProcessing.Token).Result;
                // With no part number the name is SerialatorFilename plus ".json", which is the
                // same name the single-part cache read looks for.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), response); // Save the Serialator file

                // Return the response object to the client
                WriteObject(response);
            }
            catch (AggregateException aggregateException)
            {
                // Handle passes the inner exceptions to the lambda, and its throw propagates the
                // first inner exception in place of the wrapper.
                aggregateException.Handle(x =>
                {
                    // WriteError() to allow execution to continue, or allow throw to bring down execution
                    throw x;
                });
            }
        }
    }
}
