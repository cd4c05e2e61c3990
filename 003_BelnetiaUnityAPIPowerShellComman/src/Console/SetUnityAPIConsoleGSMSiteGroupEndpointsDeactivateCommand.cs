/*
 * Deactivates the endpoints of one group at a GSM site through the Console GSM client and writes
 * the response to the pipeline. High confirm impact means that, unless -Force is given,
 * ShouldProcess must approve first; declining skips everything, with no request and no output. The
 * approved path checks the Serialator short-circuit, sends the request, serializes the response to
 * a class-named JSON file and writes it out.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.PowerShell.Helpers;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;


namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Set, "UnityAPIConsoleGSMSiteGroupEndpointsDeactivate", SupportsShouldProcess = true, ConfirmImpact = ConfirmImpact.High)]
    public class SetUnityAPIConsoleGSMSiteGroupEndpointsDeactivateCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String SiteId { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GroupId { get; set; }
        [Parameter]
        public SwitchParameter Force { get; set; }

        protected override string SerialatorFilename => nameof(SetUnityAPIConsoleGSMSiteGroupEndpointsDeactivateCommand);

        protected override void GetDataAndWriteToPipeline()
        {
            // With -Force the right side never runs, so no prompt or -WhatIf applies. GroupId is
            // mandatory, so the prompt always names a group.
            if (Force || ShouldProcess(GroupId))
            {
                try
                {
                    // Returning true ends the method before any SDK call is made.
                    if (GetDataAndWriteToPipelineTryFromSerialator<Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.DeactivateSiteGroupEndpointsResponse>()) return;

                    var sdkClient = UnityAPIClient.GetConsoleGsmClient();
                    // A null Console GSM client is reported with a plain Exception, which the
                    // catch below does not intercept.
                    if (sdkClient == null)
                    {
                        throw new Exception("Console client object could not be instantiated.");
                    }

                    var resultObject =
                        sdkClient.DeactivateSiteGroupEndpointsAsync(
                            new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.DeactivateSiteGroupEndpointsRequest
                            {
                                GsmKey = GsmKey, SiteId = SiteId, GroupId = GroupId
                            }, StopCmdletProcessing.Token).Result;

                    var serialatorFilename =
                        Serialator.BuildFileName(SerialatorFilename, partNumber: -1, extension: "json");

                    Serialator.Serialize(serialatorFilename, resultObject);

                    this.WriteObject(resultObject);
                }
                catch (AggregateException e)
                {
                    // Surfaces the first inner exception directly rather than the
                    // AggregateException.
                    e.Handle(x => { throw x; });
                }
            }
        }
    }
}
