/*
 * Reactivates endpoints at a GSM site through the Console GSM client and writes the response to
 * the pipeline. The cmdlet is declared with high confirm impact, so without -Force ShouldProcess
 * gates the work: it prompts by default and honours -WhatIf. When ShouldProcess declines, nothing
 * is sent or written. Past that gate the flow matches the other Console cmdlets: an optional
 * Serialator short-circuit, a blocking SDK call, JSON serialization, then output.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.PowerShell.Helpers;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;


namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Set, "UnityAPIConsoleGSMSiteEndpointsReactivate", SupportsShouldProcess = true, ConfirmImpact = ConfirmImpact.High)]
    public class SetUnityAPIConsoleGSMSiteEndpointsReactivateCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String SiteId { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public System.String EndpointsList { get; set; }
        [Parameter]
        public SwitchParameter Force { get; set; }

        protected override string SerialatorFilename => nameof(SetUnityAPIConsoleGSMSiteEndpointsReactivateCommand);

        protected override void GetDataAndWriteToPipeline()
        {
            // Force short-circuits the ||, so ShouldProcess is skipped entirely, including
            // -WhatIf. The prompt target is EndpointsList, which may be null because it is
            // optional.
            if (Force || ShouldProcess(EndpointsList))
            {
                try
                {
                    // A true result returns before the client call, the serialization and the
                    // output.
                    if (GetDataAndWriteToPipelineTryFromSerialator<Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.ReactivateSiteEndpointsResponse>()) return;

                    var sdkClient = UnityAPIClient.GetConsoleGsmClient();
                    if (sdkClient == null)
                    {
                        throw new Exception("Console client object could not be instantiated.");
                    }

                    var resultObject =
                        sdkClient.ReactivateSiteEndpointsAsync(new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.
                            ReactivateSiteEndpointsRequest {GsmKey = GsmKey, SiteId = SiteId, EndpointsList = EndpointsList},
                            StopCmdletProcessing.Token).Result;

                    var serialatorFilename =
                        Serialator.BuildFileName(SerialatorFilename, partNumber: -1, extension: "json");

                    Serialator.Serialize(serialatorFilename, resultObject);

                    this.WriteObject(resultObject);
                }
                catch (AggregateException e)
                {
                    // Throws the first inner exception in place of the AggregateException wrapper.
                    e.Handle(x => { throw x; });
                }
            }
        }
    }
}
