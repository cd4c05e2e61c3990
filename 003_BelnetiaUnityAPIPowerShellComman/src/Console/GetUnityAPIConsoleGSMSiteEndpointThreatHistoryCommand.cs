/*
 * Implements a PowerShell Get cmdlet that pulls the threat history of one site endpoint from the
 * console GSM client, page by page. After the base helper declines and DeleteFilesIncludingParts
 * runs, a local counter pageSeq drives the paging. A fresh request is built for each page, sent
 * and awaited. The response is serialized to an indexed file and written to the pipeline. The loop
 * continues only while the response says more data is available.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Alternate command name for this cmdlet.
    /// </summary>
    [Alias("Get-UnityAPIConsoleGSMThreatHistorySiteEndpoint")]
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteEndpointThreatHistory")]
    public class GetUnityAPIConsoleGSMSiteEndpointThreatHistoryCommand : UnityAPICmdletBase
    {
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        /// <summary>
        /// Mandatory strings without AllowNull or AllowEmptyString, so PowerShell refuses null or
        /// empty GsmKey, SiteId or EndpointId.
        /// </summary>
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public string GsmKey { get; set; }

        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public string SiteId { get; set; }

        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public string EndpointId { get; set; }

        /// <summary>
        /// Optional. This value, EndDate, ReturnedInfo and PageSize are null when omitted and are
        /// copied unchanged into every page's request.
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

        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public string ReturnedInfo { get; set; }

        /// <summary>
        /// Sent with each page. The loop ignores it and relies on MoreAvailable instead.
        /// </summary>
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public int? PageSize { get; set; }

        /// <summary>
        /// Base name for the indexed page files; the override makes it visible to
        /// UnityAPICmdletBase too.
        /// </summary>
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteEndpointThreatHistoryCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // A true result from the base helper returns before any page is requested.
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteEndpointThreatHistoryResponse>(true))
                {
                    return;
                }

                // Runs once, before page 1, so no earlier page files mix with the ones written
                // below.
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.DeleteFilesIncludingParts("", SerialatorFilename, FileExtension);

                // 1-based page number sent to the service. The file index is pageSeq minus one, so
                // page 1 becomes file 0.
                int pageSeq = 1;
                GetSiteEndpointThreatHistoryResponse result = null;

                var consoleapi = UnityAPIClient.GetConsoleGsmClient();
                if (consoleapi == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                do
                {
                    // A new request per page carries the current pageSeq. Only PageNr differs from
                    // the previous page.
                    GetSiteEndpointThreatHistoryRequest request = new GetSiteEndpointThreatHistoryRequest
                    {
                        GsmKey = GsmKey,
                        SiteId = SiteId,
                        EndpointId = EndpointId,
                        StartDate = StartDate,
                        EndDate = EndDate,
                        ReturnedInfo = ReturnedInfo,
                        PageSize = PageSize,
                        PageNr = pageSeq
                    };

                    // Blocks on .Result, so a failure or a cancellation through the
                    // StopCmdletProcessing token arrives as an AggregateException and ends paging.
                    result = consoleapi.GetSiteEndpointThreatHistoryAsync(request, StopCmdletProcessing.Token).Result;
                    // Serialized before it is emitted, so if Serialize throws, this page never
                    // reaches the pipeline.
                    Belnetia.UnityAPI.PowerShell.Serialization.Serialator.Serialize(Belnetia.UnityAPI.PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename, pageSeq - 1), result);

                    // Every page's response is written as soon as it arrives, before the next
                    // request.
                    WriteObject(result);

                    // Only an explicit true in MoreAvailable continues the loop. Example: true,
                    // true, then false yields three pages, files 0 to 2.
                    pageSeq++;

                } while (result.MoreAvailable == true);

            }
            catch (AggregateException ae)
            {
                // Handle rethrows the first non-null inner exception itself. Pages already written
                // stay in the pipeline.
                ae.Handle(x => { if (x != null) throw x; return false; });
            }
        }
    }
}
