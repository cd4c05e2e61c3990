/*
 * Deactivates endpoints of a site through DeactivateSiteEndpointsAsync. The call sits behind a
 * high-impact confirmation that -Force can bypass. Once allowed, the method follows the shared
 * cmdlet order. It gives the base-class serializer first chance, then gets the console client and
 * builds the request. It blocks on the async call, and then serializes the response before writing
 * it to the pipeline.
 */
using System;
using System.Management.Automation;
using System.Collections.Concurrent;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Set, "UnityAPIConsoleGSMSiteEndpointsDeactivate",
            ConfirmImpact = ConfirmImpact.High, SupportsShouldProcess = true)]
    public class SetUnityAPIConsoleGSMSiteEndpointsDeactivateCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SiteId { get; set; }
        /// <summary>
        /// EndpointsList is optional and can arrive as null, both in the request and as the
        /// confirmation target text.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string EndpointsList { get; set; }
        /// <summary>
        /// Setting Force skips ShouldProcess, which allows unattended deactivation.
        /// </summary>
        [Parameter]
        public SwitchParameter Force { get; set; }

        protected override string SerialatorFilename
        {
            get { return "SetUnityAPIConsoleGSMSiteEndpointsDeactivateCommand"; }
        }

        protected override void GetDataAndWriteToPipeline()
        {
            // With ConfirmImpact High, ShouldProcess prompts under the default preference and
            // returns false under -WhatIf. Short-circuiting means -Force avoids the call entirely.
            // The gate precedes the serializer check, so a declined prompt skips that path too.
            if (Force || ShouldProcess(EndpointsList))
            {
                try
                {
                    // When the base class reports true, no deactivation request is made.
                    if (GetDataAndWriteToPipelineTryFromSerialator<DeactivateSiteEndpointsResponse>()) { return; }
                    
                    DeactivateSiteEndpointsResponse response = null;

                    Belnetia.UnityAPI.SDK.Client.ConsoleGsm.IConsoleGsmClient client = UnityAPIClient.GetConsoleGsmClient();
                    // A null client throws a plain Exception, which is not caught by the
                    // AggregateException handler.
                    if (client == null) 
                    {
                        throw new Exception("Console client object could not be instantiated.");
                    }

                    var request = new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.DeactivateSiteEndpointsRequest 
                    { 
                        GsmKey = GsmKey,
                        SiteId = SiteId,
                        EndpointsList = EndpointsList
                        
                    };
                    // .Result blocks until the deactivation finishes, so a failure arrives as an
                    // AggregateException.
                    response = client.DeactivateSiteEndpointsAsync(request, StopCmdletProcessing.Token).Result;

                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), response);
                    WriteObject(response);
                }
                catch (AggregateException aggregateException)
                {
                    // Rethrowing the first inner exception from inside Handle gives callers the
                    // underlying error rather than the wrapper.
                    aggregateException.Handle((x) => 
                    {
                        throw x;
                    }); 
                }
            }
        }
    }
}
