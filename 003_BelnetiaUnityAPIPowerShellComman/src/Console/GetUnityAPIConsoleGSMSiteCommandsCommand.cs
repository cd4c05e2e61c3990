/*
 * Pages through the commands recorded for one site on the console GSM client, with optional
 * filters by endpoint, command, state and dates, plus sort order. The base class helper goes
 * first; if it returns false, old files for this cmdlet are deleted and one request object
 * starting at page 1 is reused for every call. Each page is saved to a zero-indexed file and
 * written to the pipeline. Unlike the flag-driven paged cmdlets, this loop stops by comparing the
 * total count the response reports with how many items the pages so far could hold.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Also callable as Get-UnityAPIConsoleGSMCommands through the alias.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteCommands")]
    [Alias("Get-UnityAPIConsoleGSMCommands")]
    public class GetUnityAPIConsoleGSMSiteCommandsCommand : UnityAPICmdletBase
    {
        #region Parameters
        #region Parameter UnityAPIClient
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        #endregion

        #region Parameter GsmKey
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }

        #endregion

        #region Parameter SiteId
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SiteId { get; set; }

        #endregion

        #region Parameter EndpointId
        /// <summary>
        /// The optional filter and ordering strings are copied into the request unchanged, so an
        /// omitted one is passed as null.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string EndpointId { get; set; }

        #endregion

        #region Parameter Command
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string Command { get; set; }

        #endregion

        #region Parameter CommandState
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string CommandState { get; set; }

        #endregion

        #region Parameter StartDate
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? StartDate { get; set; }

        #endregion

        #region Parameter EndDate
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? EndDate { get; set; }

        #endregion

        #region Parameter Order
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string Order { get; set; }

        #endregion

        #region Parameter OrderDirection
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string OrderDirection { get; set; }

        #endregion

        #region Parameter PageSize
        /// <summary>
        /// When omitted, PageSize is sent as null; the stop test below reads the page size from the
        /// response, not from here.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public int? PageSize { get; set; }

        #endregion

        #endregion
        #region Implementation
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteCommandsCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteCommandsResponse>(true))
                {
                    return;
                }

                // Clears every file under this base name, including page parts, so no pages from a
                // previous run remain beside the new ones.
                Serialator.DeleteFilesIncludingParts("", SerialatorFilename, DataFileTypeSuffix);

                GetSiteCommandsResponse result = null;

                var consoleClient = UnityAPIClient.GetConsoleGsmClient();

                if (consoleClient == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                // PageNr starts at 1 and is the only field changed between calls.
                var request = new GetSiteCommandsRequest()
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

                // Runs at least once, so the first page is always requested.
                do
                {
                    result = consoleClient.GetSiteCommandsAsync(request, StopCmdletProcessing.Token).Result;

                    // File index is page number minus one: page 1 goes to index 0, page 2 to index
                    // 1.
                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, request.PageNr.Value - 1, DataFileTypeSuffix) , result);

                    WriteObject(result);

                    // Moves to the next page; unchecked lets the increment wrap on overflow
                    // instead of throwing.
                    request.PageNr = request.PageNr == null ? (int?)null : unchecked(++request.PageNr);
                }
                while (result.TotalAvailable > (result.PageNr * result.PageSize));
            }
            catch(AggregateException ex)
            {
                // Unwraps the AggregateException from a failed page call and rethrows its first
                // inner exception, ending the loop.
                ex.Handle(x => { throw x; });
            }
        }
        #endregion
    }
}
