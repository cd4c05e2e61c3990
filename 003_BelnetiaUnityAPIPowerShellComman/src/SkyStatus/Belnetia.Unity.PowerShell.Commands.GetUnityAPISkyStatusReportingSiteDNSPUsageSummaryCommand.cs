/*
 * Fetches the DNSP usage summary for one site, identified by a GSM key plus a site key, and writes
 * it as one object. Like the other summary commands, it checks the unnumbered cache file first and
 * makes no API call on a hit. On a miss it sends a request built from all four parameters to the
 * reporting client and blocks for the result. The response is saved and then written.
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
    /// Get-UnityAPISkyStatusReportingSiteDNSPUsageSummary
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPISkyStatusReportingSiteDNSPUsageSummary")]
    [Alias("Get-UnityAPISkyStatusReportingDNSPUsageSite")]
    public class GetUnityAPISkyStatusReportingSiteDNSPUsageSummaryCommand : UnityAPICmdletBase
    {
        /// <summary>
        /// Supplies the reporting client; a null result from GetSkyStatusReportingClient raises a
        /// plain Exception that the AggregateException catch does not handle.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }
        /// <summary>
        /// Users may bind this mandatory value as -SiteKey or -KeyCode, and either way it reaches
        /// the request's KeyCode.
        /// </summary>
        [Alias("SiteKey")]
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string KeyCode { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string ReportType { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? EffectiveDate { get; set; }

        /// <summary>
        /// With no part number, BuildFileName makes this
        /// "GetUnityAPISkyStatusReportingSiteDNSPUsageSummaryCommand.json".
        /// </summary>
        protected override string SerialatorFilename
        {
            get { return "GetUnityAPISkyStatusReportingSiteDNSPUsageSummaryCommand"; }
        }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // Try to get from Serialator
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteDnspUsageSummaryResponse>(false))
                {
                    // A true result means the cached object was already written to the pipeline,
                    // so returning avoids emitting it twice.
                    return;
                }

                GetSiteDnspUsageSummaryResponse response = null;

                // Get the SkyStatusClient factory object for the SDK Client object
                var skystatusClient = UnityAPIClient.GetSkyStatusReportingClient() ?? throw new Exception("SkyStatus client object could not be instantiated.");

                // This request carries both keys, unlike the GSM-level summaries, which send only
                // GsmKey with ReportType and EffectiveDate.
                var request = new GetSiteDnspUsageSummaryRequest
                {
                    GsmKey = GsmKey,
                    KeyCode = KeyCode,
                    ReportType = ReportType,
                    EffectiveDate = EffectiveDate
                };

                // Call the API method
                response = skystatusClient.GetSiteDnspUsageSummaryAsync(request, StopCmdletProcessing.Token).Result;
                // The file is saved before it is written, under the same name the single-part
                // cache read checks first on the next run.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), response); // Save the Serialator file

                // Return the response object to the client
                WriteObject(response);
            }
            catch (AggregateException aggregateException)
            {
                // Handle stops at the first inner exception because the lambda rethrows it, so
                // that exception leaves the cmdlet instead of the AggregateException.
                aggregateException.Handle(x =>
                {
                    // WriteError() to allow execution to continue, or allow throw to bring down execution
                    throw x;
                });
            }
        }
    }
}
