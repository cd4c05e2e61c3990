/*
 * Sends a set-site-endpoints-policy request through the Console GSM client of a supplied SDK
 * client and writes the response to the pipeline. A check in the base class can end the call
 * before any request is made. Otherwise the response is serialized to a JSON file named after this
 * class, then written out.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.PowerShell.Helpers;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;


namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet( VerbsCommon.Set, "UnityAPIConsoleGSMSiteEndpointsPolicy")]
    public class SetUnityAPIConsoleGSMSiteEndpointsPolicyCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String SiteId { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public System.String EndpointsList { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String PolicyId { get; set; }

        protected override string SerialatorFilename => nameof(SetUnityAPIConsoleGSMSiteEndpointsPolicyCommand);

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // When this returns true the method returns here, so no request is sent and none
                // of the code below runs.
                if (GetDataAndWriteToPipelineTryFromSerialator<Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.SetSiteEndpointsPolicyResponse>()) return;

                var sdkClient = UnityAPIClient.GetConsoleGsmClient();
                // This is outside the AggregateException handling, so the error reaches the caller
                // exactly as thrown.
                if (sdkClient == null) { throw new Exception("Console client object could not be instantiated."); }
                    
                var resultObject =
                    sdkClient.SetSiteEndpointsPolicyAsync(new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.
                        SetSiteEndpointsPolicyRequest
                        { 
                        GsmKey = GsmKey,
                        SiteId = SiteId,
                        EndpointsList = EndpointsList,
                        PolicyId = PolicyId
                        }, StopCmdletProcessing.Token).Result;

                var serialatorFilename =
                    Serialator.BuildFileName(SerialatorFilename, partNumber: -1, extension: "json");
                    
                Serialator.Serialize(serialatorFilename, resultObject);

                this.WriteObject(resultObject);
            }
            catch (AggregateException e)
            {
                // Rethrows the first inner exception unwrapped, instead of the AggregateException
                // produced by .Result.
                e.Handle(x => { throw x; });
            }
        }
    }
}
