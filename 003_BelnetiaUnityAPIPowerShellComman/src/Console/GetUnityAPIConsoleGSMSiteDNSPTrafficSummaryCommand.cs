/*
 * Implements a PowerShell Get cmdlet returning a DNSP traffic summary for one site from the
 * console GSM client. GetDataAndWriteToPipeline returns at once if the base helper reports
 * success. Otherwise it calls DeleteFilesIncludingParts, makes one request from the key, site and
 * optional dates, and blocks until it completes. The response is serialized under
 * SerialatorFilename before it is written to the pipeline. Inner task exceptions are rethrown in
 * place of their AggregateException wrapper.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// PowerShell also resolves this alias to the cmdlet.
    /// </summary>
    [Alias("Get-UnityAPIConsoleGSMDNSPTrafficSummarySite")]
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteDNSPTrafficSummary")]
    public class GetUnityAPIConsoleGSMSiteDNSPTrafficSummaryCommand : UnityAPICmdletBase
    {
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        /// <summary>
        /// As a mandatory string without AllowNull or AllowEmptyString, PowerShell will not bind
        /// null or empty here; the same holds for SiteId.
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
        /// Null when omitted and copied into the request unchanged; the same goes for EndDate, and
        /// no ordering check is made between them.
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
        /// Name fed to each Serialator call in this method, and seen by UnityAPICmdletBase through
        /// the override.
        /// </summary>
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteDNSPTrafficSummaryCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // If this returns true, none of the steps below run.
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteDnspTrafficSummaryResponse>())
                {
                    return;
                }

                // Called before the client is fetched, so its effect stands even when the request
                // then fails.
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.DeleteFilesIncludingParts("", SerialatorFilename, FileExtension);

                GetSiteDnspTrafficSummaryResponse result = null;

                var consoleapi = UnityAPIClient.GetConsoleGsmClient();
                if (consoleapi == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                GetSiteDnspTrafficSummaryRequest request = new GetSiteDnspTrafficSummaryRequest
                {
                    GsmKey = GSMKey,
                    SiteId = SiteId,
                    StartDate = StartDate,
                    EndDate = EndDate
                };

                // .Result waits for completion and surfaces failures, cancellation through the
                // StopCmdletProcessing token among them, as an AggregateException.
                result = consoleapi.GetSiteDnspTrafficSummaryAsync(request, StopCmdletProcessing.Token).Result;
                // Serializing first means a Serialize failure keeps the response off the pipeline.
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.Serialize(Belnetia.UnityAPI.PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename), result);

                WriteObject(result);

            }
            catch (AggregateException ae)
            {
                // Throwing inside the Handle lambda rethrows the first non-null inner exception as
                // is, instead of the wrapper.
                ae.Handle(x => { if (x != null) throw x; return false; });
            }
        }
    }
}
