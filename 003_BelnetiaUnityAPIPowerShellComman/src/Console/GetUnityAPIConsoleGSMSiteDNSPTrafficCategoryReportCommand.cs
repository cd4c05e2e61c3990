/*
 * Implements a PowerShell Get cmdlet that asks the console GSM client for one site's DNSP traffic
 * category report and writes the response to the pipeline. GetDataAndWriteToPipeline first lets
 * the base helper answer. Only if the helper declines does it call DeleteFilesIncludingParts,
 * build a request from the bound parameters and block on one API call. It then serializes the
 * response under SerialatorFilename and emits it. Task failures are unwrapped from
 * AggregateException before they leave the cmdlet.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// The alias makes the cmdlet callable under this second name as well, with the same
    /// parameters.
    /// </summary>
    [Alias("Get-UnityAPIConsoleGSMDNSPTrafficCategoryReportSite")]
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteDNSPTrafficCategoryReport")]
    public class GetUnityAPIConsoleGSMSiteDNSPTrafficCategoryReportCommand : UnityAPICmdletBase
    {
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        /// <summary>
        /// PowerShell refuses null or empty values for a mandatory string parameter that has no
        /// AllowNull or AllowEmptyString attribute, so GsmKey is never empty here.
        /// </summary>
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public string GSMKey { get; set; }

        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public string SiteId { get; set; }

        /// <summary>
        /// Optional. When omitted it stays null and is copied into the request as is, like EndDate;
        /// nothing here checks that it comes before EndDate.
        /// </summary>
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public DateTime? StartDate { get; set; }

        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Fixed name used by every Serialator call below. Because it overrides a base member,
        /// UnityAPICmdletBase sees the same value.
        /// </summary>
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteDNSPTrafficCategoryReportCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // When the base helper returns true, the method stops here with no cleanup, API
                // call or serialization.
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteDnspTrafficCategoryReportResponse>())
                {
                    return;
                }

                // Runs before the client is even fetched, so it still takes effect if the request
                // below fails.
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.DeleteFilesIncludingParts("", SerialatorFilename, FileExtension);

                GetSiteDnspTrafficCategoryReportResponse result = null;

                var consoleapi = UnityAPIClient.GetConsoleGsmClient();
                if (consoleapi == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                GetSiteDnspTrafficCategoryReportRequest request = new GetSiteDnspTrafficCategoryReportRequest
                {
                    GsmKey = GSMKey,
                    SiteId = SiteId,
                    StartDate = StartDate,
                    EndDate = EndDate
                };

                // .Result blocks until the call finishes. It wraps any failure in an
                // AggregateException, including cancellation through the StopCmdletProcessing
                // token.
                result = consoleapi.GetSiteDnspTrafficCategoryReportAsync(request, StopCmdletProcessing.Token).Result;
                // The response is serialized before it is written, so if Serialize throws, nothing
                // reaches the pipeline.
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.Serialize(Belnetia.UnityAPI.PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename), result);

                WriteObject(result);

            }
            catch (AggregateException ae)
            {
                // Handle runs the lambda over the inner exceptions in order. Throwing from it
                // rethrows the first non-null inner exception itself, so the caller sees the
                // underlying error rather than the wrapper.
                ae.Handle(x => { if (x != null) throw x; return false; });
            }
        }
    }
}
