/*
 * Pages through DNSP traffic for one site, filtered by the required Categories string and
 * optionally by dates, from the console GSM client. The base class helper runs first; if it
 * returns false, old files for this cmdlet are deleted and one request starting at page 1 is
 * reused for every call. Each page is saved to a zero-indexed file and emitted at once, and paging
 * stops when a response does not report MoreAvailable as true. Pages go to files named with this
 * cmdlet's base name.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Also callable as Get-UnityAPIConsoleGSMDNSPTrafficByCategorySite through the alias.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteDNSPTrafficByCategory")]
    [Alias("Get-UnityAPIConsoleGSMDNSPTrafficByCategorySite")]
    public class GetUnityAPIConsoleGSMSiteDNSPTrafficByCategoryCommand : UnityAPICmdletBase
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

        #region Parameter Categories
        /// <summary>
        /// Categories is mandatory and is copied into the request as the given string, with no
        /// splitting or checks here.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string Categories { get; set; }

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
        /// <summary>
        /// This base name has no Command suffix, unlike the class name; the delete and save calls
        /// below both use it.
        /// </summary>
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteDNSPTrafficByCategory"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteDnspTrafficByCategoryResponse>(true))
                {
                    return;
                }

                // Removes files under this base name, including page parts, so only pages from
                // this run remain.
                Serialator.DeleteFilesIncludingParts("", SerialatorFilename, DataFileTypeSuffix);

                GetSiteDnspTrafficByCategoryResponse result = null;

                var consoleClient = UnityAPIClient.GetConsoleGsmClient();

                if (consoleClient == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                // Built once and reused; only PageNr is changed after each call.
                var request = new GetSiteDnspTrafficByCategoryRequest()
                {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    Categories = Categories,
                    StartDate = StartDate,
                    EndDate = EndDate,
                    PageSize = PageSize,
                    PageNr = 1
                };

                // Always fetches at least one page, then continues while MoreAvailable equals
                // true.
                do
                {
                    result = consoleClient.GetSiteDnspTrafficByCategoryAsync(request, StopCmdletProcessing.Token).Result;

                    // File index is the page number minus one, so page 1 is saved at index 0.
                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, request.PageNr.Value - 1, DataFileTypeSuffix) , result);

                    WriteObject(result);

                    // Advances to the next page; unchecked lets the increment wrap on overflow
                    // instead of throwing.
                    request.PageNr = request.PageNr == null ? (int?)null : unchecked(++request.PageNr);
                }
                while (result.MoreAvailable == true);
            }
            catch(AggregateException ex)
            {
                // Rethrows the first inner exception of a failed call, so the caller sees the
                // underlying error.
                ex.Handle(x => { throw x; });
            }
        }
        #endregion
    }
}
