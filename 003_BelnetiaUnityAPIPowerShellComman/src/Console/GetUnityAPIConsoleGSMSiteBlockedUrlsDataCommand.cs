/*
 * Downloads blocked-URL data for one site from the console GSM client page by page, writing each
 * page to the pipeline as it arrives. After the base class helper is given the first chance (with
 * true passed in, as the other paged cmdlets do), existing files under this cmdlet's name are
 * deleted. One request object is then reused: it starts at page 1 and its PageNr is incremented
 * after every call, until a response reports MoreAvailable as false. Each page is saved to its own
 * file, indexed from zero.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Exposed as Get-UnityAPIConsoleGSMSiteBlockedUrlsData; PageSize is optional and is passed as
    /// null when omitted.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteBlockedUrlsData")]
    public class GetUnityAPIConsoleGSMSiteBlockedUrlsDataCommand : UnityAPICmdletBase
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

        #region Parameter IncludeDeactivated
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public SwitchParameter IncludeDeactivated { get; set; }

        #endregion

        #region Parameter IncludeHidden
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public SwitchParameter IncludeHidden { get; set; }

        #endregion

        #region Parameter PageSize
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public int? PageSize { get; set; }

        #endregion

        #region Parameter StartDate
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? StartDate { get; set; }

        #endregion

        #region Parameter EndDate
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? EndDate { get; set; }

        #endregion

        #endregion
        #region Implementation
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteBlockedUrlsDataCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // Passes true, as each paged cmdlet here does, while the single-response cmdlets
                // call the helper with no argument.
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteBlockedUrlsDataResponse>(true))
                {
                    return;
                }

                // Removes files under this base name, including page parts, before any page is
                // written, so files from an earlier run with more pages do not sit beside the new
                // ones.
                Serialator.DeleteFilesIncludingParts("", SerialatorFilename, DataFileTypeSuffix);

                var consoleClient = UnityAPIClient.GetConsoleGsmClient();

                if (consoleClient == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }
                GetSiteBlockedUrlsDataResponse result = null;
                // Built once and mutated across iterations; only PageNr changes between calls.
                var request = new GetSiteBlockedUrlsDataRequest()
                {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    IncludeDeactivated = IncludeDeactivated,
                    IncludeHidden = IncludeHidden,
                    PageNr = 1,
                    PageSize = PageSize,
                    StartDate = StartDate,
                    EndDate = EndDate
                };

                // The body always runs at least once, so page 1 is fetched even when it turns out
                // to be the only page.
                do
                {
                    result = consoleClient.GetSiteBlockedUrlsDataAsync(request, StopCmdletProcessing.Token).Result;

                    // Page numbers start at 1 and file indexes at 0: page 1 is saved as index 0,
                    // page 3 as index 2.
                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, request.PageNr.Value - 1, DataFileTypeSuffix) , result);

                    // Each page is emitted as soon as it is fetched, so output appears before
                    // later pages arrive.
                    WriteObject(result);

                    // Advances the request to the next page; unchecked makes an overflow wrap
                    // instead of throwing.
                    request.PageNr = request.PageNr == null ? (int?)null : unchecked(++request.PageNr);
                }
                while (result.MoreAvailable);
            }
            catch(AggregateException ex)
            {
                // Any AggregateException from a page call is unwrapped and its first inner
                // exception rethrown, ending the paging loop.
                ex.Handle(x => { throw x; });
            }
        }
        #endregion
    }
}
