/*
 * Requests blocked-URL counts for one site through the console GSM client, optionally narrowed by
 * a date range and widened by the deactivated and hidden switches. The base class helper gets the
 * first chance to supply the response; only when it returns false is the client called. The
 * response arrives in one call, is saved under this cmdlet's file name with index -1 and is
 * written to the pipeline once.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Exposed as Get-UnityAPIConsoleGSMSiteBlockedUrlsCounts; only the client, GSM key and site id
    /// are mandatory.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteBlockedUrlsCounts")]
    public class GetUnityAPIConsoleGSMSiteBlockedUrlsCountsCommand : UnityAPICmdletBase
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
        /// <summary>
        /// A SwitchParameter is false when the switch is omitted, so the request gets false unless
        /// -IncludeDeactivated is given.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public SwitchParameter IncludeDeactivated { get; set; }

        #endregion

        #region Parameter IncludeHidden
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public SwitchParameter IncludeHidden { get; set; }

        #endregion

        #region Parameter StartDate
        /// <summary>
        /// StartDate and EndDate stay null when not supplied, and that null is passed unchanged
        /// into the request.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? StartDate { get; set; }

        #endregion

        #region Parameter EndDate
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public DateTime? EndDate { get; set; }

        #endregion

        #endregion
        #region Implementation
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteBlockedUrlsCountsCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteBlockedUrlsCountsResponse>())
                {
                    return;
                }

                var consoleClient = UnityAPIClient.GetConsoleGsmClient();

                // Without a client there is nothing to call, so the cmdlet fails here with a plain
                // Exception.
                if (consoleClient == null)
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                // Both switches convert implicitly to bool when copied into the request; .Result
                // blocks and wraps failures in an AggregateException.
                var result = consoleClient.GetSiteBlockedUrlsCountsAsync(new GetSiteBlockedUrlsCountsRequest()
                {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    IncludeDeactivated = IncludeDeactivated,
                    IncludeHidden = IncludeHidden,
                    StartDate = StartDate,
                    EndDate = EndDate
                }, StopCmdletProcessing.Token).Result;

                // Saved with index -1, marking the response as one unpaged file.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, -1, DataFileTypeSuffix), result);

                WriteObject(result);
            }
            catch(AggregateException ex)
            {
                // Rethrows the first inner exception directly so the caller sees the underlying
                // error.
                ex.Handle(x => { throw x; });
            }
        }
        #endregion
    }
}
