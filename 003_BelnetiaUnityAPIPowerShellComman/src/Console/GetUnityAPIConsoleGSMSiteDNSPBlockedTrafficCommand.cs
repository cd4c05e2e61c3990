/*
 * Pages through blocked DNSP traffic for one site from the console GSM client, optionally limited
 * by a date range and page size. After the base class helper is given the first chance, earlier
 * files for this cmdlet are deleted. One request starting at page 1 is then reused, with PageNr
 * incremented after each call, until a response does not report MoreAvailable as true. Every page
 * is saved to its own zero-indexed file and written to the pipeline as soon as it arrives.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Also reachable through the alias Get-UnityAPIConsoleGSMDNSPBlockedTrafficSite.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteDNSPBlockedTraffic")]
    [Alias("Get-UnityAPIConsoleGSMDNSPBlockedTrafficSite")]
    public class GetUnityAPIConsoleGSMSiteDNSPBlockedTrafficCommand : UnityAPICmdletBase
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

        #region Parameter StartDate
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? StartDate { get; set; }

        #endregion

        #region Parameter EndDate
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? EndDate { get; set; }

        #endregion

        #region Parameter PageSize
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public int? PageSize { get; set; }

        #endregion

        #endregion
        #region Implementation
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteDNSPBlockedTrafficCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // Passes true, like the other paged cmdlets; a true result skips the whole fetch
                // loop.
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteDnspBlockedTrafficResponse>(true))
                {
                    return;
                }

                // Deletes old files under this base name, page parts included, before the first
                // new page is saved.
                Serialator.DeleteFilesIncludingParts("", SerialatorFilename, DataFileTypeSuffix);

                GetSiteDnspBlockedTrafficResponse result = null;

                var consoleClient = UnityAPIClient.GetConsoleGsmClient();

                if (consoleClient == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                // StartDate, EndDate and PageSize go through as null when omitted; only PageNr
                // changes between calls.
                var request = new GetSiteDnspBlockedTrafficRequest()
                {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    StartDate = StartDate,
                    EndDate = EndDate,
                    PageSize = PageSize,
                    PageNr = 1
                };

                // The first page is always fetched; the loop continues only while MoreAvailable
                // equals true.
                do
                {
                    result = consoleClient.GetSiteDnspBlockedTrafficAsync(request, StopCmdletProcessing.Token).Result;

                    // Page 1 is saved at index 0, page 2 at index 1, and so on.
                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, request.PageNr.Value - 1, DataFileTypeSuffix) , result);

                    WriteObject(result);

                    // Points the request at the next page; the increment is unchecked, so an
                    // overflow wraps instead of throwing.
                    request.PageNr = request.PageNr == null ? (int?)null : unchecked(++request.PageNr);
                }
                while (result.MoreAvailable == true);
            }
            catch(AggregateException ex)
            {
                // A failed page call ends paging; its first inner exception is rethrown without
                // the AggregateException wrapper.
                ex.Handle(x => { throw x; });
            }
        }
        #endregion
    }
}
