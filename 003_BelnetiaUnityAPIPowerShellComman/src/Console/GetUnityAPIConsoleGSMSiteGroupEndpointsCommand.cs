/*
 * Fetches the endpoints of one GSM site group page by page, writing each page to the pipeline and
 * saving it as a numbered JSON part. Old parts are deleted and the console client is queried only
 * when the base serializer helper returns false. One request object is reused with only its PageNr
 * advancing, until the reported total fits within the pages already fetched.
 */
using System;
using System.Management.Automation;
using System.Threading.Tasks;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console {
    /// <summary>
    /// <para type="synopsis">Returns a list of all endpoints for a given group.
    /// Once no more data is available, but still the number of endpoints is not reached, just omit
    /// the OrderDirection parameter and try again.
    /// 
    /// Required Permission Set:
    /// lic:gsm:v1:admins:full-access or lic:{gsmKey}:gsm:v1:admins:full-access
    /// lic:gsm:v1:admins:view or lic:{gsmKey}:gsm:v1:admins:view.
    /// if GSM admin has Currently Selected Site set to Yes, than also add
    /// lic:gsm:v1:sites:{siteId}:full-access or lic:{gsmKey}:gsm:v1:sites:{siteId}:full-access
    /// lic:gsm:v1:sites:{siteId}:view or lic:{gsmKey}:gsm:v1:sites:{siteId}:view</para>
    /// </summary>

    [Cmdlet(VerbsCommon.Get, "UnityAPIConsoleGSMSiteGroupEndpoints")]
    public class GetUnityAPIConsoleGSMSiteGroupEndpointsCommand : UnityAPICmdletBase {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String SiteId { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GroupId { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public System.String Order { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public System.String OrderDirection { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<System.Int32> PageSize { get; set; }
        /// <summary>
        /// nameof yields the class name, so renaming this class changes the file names that the
        /// pages are saved under.
        /// </summary>
        protected override string SerialatorFilename => nameof(GetUnityAPIConsoleGSMSiteGroupEndpointsCommand);
        protected override void GetDataAndWriteToPipeline() {
            try {
                // enableMultiParts is true because each page of this listing is saved to its own
                // part file.
                if ( GetDataAndWriteToPipelineTryFromSerialator<GetSiteGroupEndpointsResponse>(enableMultiParts: true) ) {
                    return;
                }
                // This runs only when nothing came from the serializer, so part files from an
                // earlier run do not mix with the pages saved below.
                Serialator.DeleteFilesIncludingParts("", SerialatorFilename, "json");

                GetSiteGroupEndpointsResponse response = null;

                var client = UnityAPIClient.GetConsoleGsmClient();
                if ( client == null ) {
                    throw new Exception("Console client object could not be instantiated.");
                }

                Task<GetSiteGroupEndpointsResponse> task;
                // Optional parameters left unset reach the request as null, and paging always
                // starts at page 1.
                var request = new GetSiteGroupEndpointsRequest {
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    GroupId = GroupId,
                    Order = Order,
                    OrderDirection = OrderDirection,
                    PageSize = PageSize,
                    PageNr = 1
                };
                // The loop test uses the PageNr and PageSize returned in the response. For
                // example, with TotalAvailable 250 and PageSize 100, pages 1 and 2 continue (250 >
                // 100, 250 > 200), and page 3 ends the loop (250 > 300 is false).
                do {
                    task = client.GetSiteGroupEndpointsAsync(request, cancellationToken: StopCmdletProcessing.Token);
                    // Result blocks until the call ends and wraps any failure in an
                    // AggregateException, which is handled below.
                    response = task.Result;
                    // The part index is the page number minus one, so page 1 is part 0 and page 3
                    // is part 2.
                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename, (request.PageNr ?? 1) - 1, "json"), o: response);
                    WriteObject(response);
                    ++request.PageNr;
                } while ( response.TotalAvailable > response.PageNr * response.PageSize );
            }
            catch ( AggregateException ae ) {
                // The lambda throws the first inner exception, so the caller sees the underlying
                // error rather than the AggregateException wrapper.
                ae.Handle(x => {
                    throw x;
                });
            }
        }
    }
}
