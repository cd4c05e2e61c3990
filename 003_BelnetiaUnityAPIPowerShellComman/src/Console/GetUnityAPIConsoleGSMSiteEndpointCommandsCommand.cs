/*
 * Implements a PowerShell Get cmdlet that lists the commands recorded for one site endpoint,
 * fetching every page from the console GSM client. After the base helper declines and
 * DeleteFilesIncludingParts has run, one request object is built with PageNr 1. That same request
 * is sent repeatedly, with only its PageNr advancing. Each page's response is serialized to its
 * own indexed file and written to the pipeline before the next page is requested. Paging stops
 * once the response's page number times page size reaches its total count.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Extra name PowerShell maps to this cmdlet.
    /// </summary>
    [Alias("Get-UnityAPIConsoleGSMEndpointCommands")]
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteEndpointCommands")]
    public class GetUnityAPIConsoleGSMSiteEndpointCommandsCommand : UnityAPICmdletBase
    {
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        /// <summary>
        /// Mandatory strings without AllowNull or AllowEmptyString, so PowerShell rejects null or
        /// empty values for GsmKey, SiteId and EndpointId.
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
        /// This and the following optional filters stay null when omitted and are copied into the
        /// request unchanged. They stay the same for every page.
        /// </summary>
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public string Command { get; set; }

        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public string CommandState { get; set; }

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
        public string Order { get; set; }

        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public string OrderDirection { get; set; }

        /// <summary>
        /// Null when omitted. The stop test reads the page size from each response, not this value,
        /// so the size the service reports decides when paging ends.
        /// </summary>
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public int? PageSize { get; set; }

        /// <summary>
        /// Base name for the per-page files, also visible to UnityAPICmdletBase through the
        /// override.
        /// </summary>
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteEndpointCommandsCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // Passing true here matches the other paged cmdlets. A true result ends the method
                // before any page is fetched.
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteEndpointCommandsResponse>(true))
                {
                    return;
                }

                // Runs once, before the first page, so files from a call with more pages than this
                // one are not left mixed in.
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.DeleteFilesIncludingParts("", SerialatorFilename, FileExtension);

                GetSiteEndpointCommandsResponse result = null;

                var consoleapi = UnityAPIClient.GetConsoleGsmClient();
                if (consoleapi == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                GetSiteEndpointCommandsRequest request = new GetSiteEndpointCommandsRequest
                {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    EndpointId = EndpointId,
                    Command = Command,
                    CommandState = CommandState,
                    StartDate = StartDate,
                    EndDate = EndDate,
                    Order = Order,
                    OrderDirection = OrderDirection,
                    PageSize = PageSize,
                    PageNr = 1
                };

                do
                {
                    // The same request object is sent each time, so only the PageNr changed at the
                    // end of the loop differs between calls.
                    result = consoleapi.GetSiteEndpointCommandsAsync(request, StopCmdletProcessing.Token).Result;
                    // Serialized before it is written, so a Serialize failure stops paging with
                    // that page not emitted.
                    Belnetia.UnityAPI.PowerShell.Serialization.Serialator.Serialize(Belnetia.UnityAPI.PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename, request.PageNr.Value - 1), result);
                    // Each page's whole response is emitted as one pipeline object as soon as it
                    // arrives.
                    WriteObject(result);
                    // Only request.PageNr is advanced; the loop test uses result.PageNr. Example:
                    // TotalAvailable 250 with PageSize 100 gives pages 1, 2 and 3 (files 0, 1 and
                    // 2), then 250 > 300 is false. With a total of 200 the loop stops after page
                    // 2, since 200 > 200 is false.
                    request.PageNr = request.PageNr + 1;
                } while (result.TotalAvailable > (result.PageNr * result.PageSize));
                
            }
            catch (AggregateException ae)
            {
                // Handle throws the first non-null inner exception directly, so a failed page
                // surfaces as its real error. Pages already emitted stay in the pipeline.
                ae.Handle(x => { if (x != null) throw x; return false; });
            }
        }
    }
}
