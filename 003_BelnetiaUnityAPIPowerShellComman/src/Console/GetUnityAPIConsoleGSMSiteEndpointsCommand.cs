/*
 * Implements a PowerShell Get cmdlet that lists a site's endpoints from the console GSM client,
 * following every page. Once the base helper declines, DeleteFilesIncludingParts runs and a single
 * request object is filled from the bound filters with PageNr 1. The loop sends that request and
 * serializes the response under an index one less than PageNr. It writes the response to the
 * pipeline, then bumps PageNr. Paging stops when the response's PageNr times PageSize is no longer
 * below TotalAvailable.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// PowerShell also accepts this alias for the cmdlet.
    /// </summary>
    [Alias("Get-UnityAPIConsoleGSMEndpointsSite")]
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteEndpoints")]
    public class GetUnityAPIConsoleGSMSiteEndpointsCommand : UnityAPICmdletBase
    {
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        /// <summary>
        /// Mandatory strings without AllowNull or AllowEmptyString, so PowerShell rejects null or
        /// empty GsmKey or SiteId.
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

        /// <summary>
        /// This and the other optional filters stay null when omitted and are copied into the
        /// request unchanged. The same values go out with every page.
        /// </summary>
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public string Type { get; set; }

        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public string HostName { get; set; }

        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public string MachineId { get; set; }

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
        /// Null when omitted. The loop condition uses the page size returned in each response, so
        /// the service's value determines the page count.
        /// </summary>
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public int? PageSize { get; set; }

        /// <summary>
        /// Base name for the indexed page files, also seen by UnityAPICmdletBase through the
        /// override.
        /// </summary>
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteEndpointsCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // true is passed as in the other paged cmdlets. When the helper returns true,
                // nothing below runs.
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteEndpointsResponse>(true))
                {
                    return;
                }

                // Runs once, ahead of the first page and before the client check.
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.DeleteFilesIncludingParts("", SerialatorFilename, FileExtension);

                GetSiteEndpointsResponse result = null;

                var consoleapi = UnityAPIClient.GetConsoleGsmClient();
                if (consoleapi == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                GetSiteEndpointsRequest request = new GetSiteEndpointsRequest
                {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    HostName = HostName,
                    MachineId = MachineId,
                    Order = Order,
                    OrderDirection = OrderDirection,
                    Type = Type,
                    PageSize = PageSize,
                    PageNr = 1
                };

                do
                {
                    // The same request object is reused, so only its PageNr changes from one call
                    // to the next. Blocking on .Result wraps failures and cancellations in an
                    // AggregateException.
                    result = consoleapi.GetSiteEndpointsAsync(request, StopCmdletProcessing.Token).Result;
                    // Serialize precedes WriteObject, so a Serialize failure ends the loop with
                    // that page unwritten.
                    Belnetia.UnityAPI.PowerShell.Serialization.Serialator.Serialize(Belnetia.UnityAPI.PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename, request.PageNr.Value - 1), result);
                    WriteObject(result);
                    // Example: TotalAvailable 450 with PageSize 200 fetches pages 1, 2 and 3, as
                    // 450 > 200 and 450 > 400 hold and 450 > 600 does not. An exact 400 stops
                    // after page 2.
                    request.PageNr = request.PageNr + 1;
                } while (result.TotalAvailable > (result.PageNr * result.PageSize));
            }
            catch (AggregateException ae)
            {
                // The first non-null inner exception is thrown directly from Handle. Pages already
                // emitted remain in the pipeline.
                ae.Handle(x => { if (x != null) throw x; return false; });
            }
        }
    }
}
