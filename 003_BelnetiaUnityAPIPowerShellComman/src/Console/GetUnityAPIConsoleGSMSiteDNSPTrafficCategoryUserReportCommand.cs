/*
 * Implements a PowerShell Get cmdlet that fetches a per-user DNSP traffic category report for one
 * site through the console GSM client. GetDataAndWriteToPipeline returns early when the base
 * helper reports it has handled the call. Otherwise it calls DeleteFilesIncludingParts, copies the
 * key, site, optional category filter and optional date range into one request, and waits for a
 * single API call. It serializes that response under SerialatorFilename and writes it to the
 * pipeline. Failures from the awaited task are unwrapped from AggregateException.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Alternate command name that PowerShell resolves to this same cmdlet.
    /// </summary>
    [Alias("Get-UnityAPIConsoleGSMDNSPTrafficCategoryUserReportSite")]
    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteDNSPTrafficCategoryUserReport")]
    public class GetUnityAPIConsoleGSMSiteDNSPTrafficCategoryUserReportCommand : UnityAPICmdletBase
    {
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false
        )]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        /// <summary>
        /// Mandatory and without AllowNull or AllowEmptyString, so PowerShell rejects a null or
        /// empty key before this code runs; SiteId gets the same treatment.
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
        /// Passed through as a single string with no parsing or validation here. It is null when
        /// omitted.
        /// </summary>
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false
        )]
        public string Categories { get; set; }

        /// <summary>
        /// Optional. It stays null when not given and goes into the request unchanged; the two
        /// dates are not compared with each other here.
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
        /// Name used by every Serialator call in this class, and also visible to UnityAPICmdletBase
        /// through the override.
        /// </summary>
        protected override string SerialatorFilename { get { return "GetUnityAPIConsoleGSMSiteDNSPTrafficCategoryUserReportCommand"; } }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // A true result from the base helper ends the method before any API work.
                if (GetDataAndWriteToPipelineTryFromSerialator<GetSiteDnspTrafficCategoryUserReportResponse>())
                {
                    return;
                }

                // Happens before the client check, so it takes effect even if the method then
                // throws.
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.DeleteFilesIncludingParts("", SerialatorFilename, FileExtension);

                GetSiteDnspTrafficCategoryUserReportResponse result = null;

                var consoleapi = UnityAPIClient.GetConsoleGsmClient();
                if (consoleapi == null)
                {
                    // A plain Exception is not caught by the AggregateException handler below, so
                    // it leaves the cmdlet unchanged.
                    throw new Exception("Console client object could not be instantiated.");
                }

                GetSiteDnspTrafficCategoryUserReportRequest request = new GetSiteDnspTrafficCategoryUserReportRequest
                {
                    GsmKey = GSMKey,
                    SiteId = SiteId,
                    StartDate = StartDate,
                    EndDate = EndDate,
                    Categories = Categories
                };

                // Blocking on .Result turns any task failure, including cancellation via the
                // StopCmdletProcessing token, into an AggregateException.
                result = consoleapi.GetSiteDnspTrafficCategoryUserReportAsync(request, StopCmdletProcessing.Token).Result;
                Belnetia.UnityAPI.PowerShell.Serialization.Serialator.Serialize(Belnetia.UnityAPI.PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename), result);

                WriteObject(result);

            }
            catch (AggregateException ae)
            {
                // Handle calls the lambda for each inner exception in order. The first non-null
                // one is thrown directly, replacing the AggregateException the caller would
                // otherwise see.
                ae.Handle(x => { if (x != null) throw x; return false; });
            }
        }
    }
}
