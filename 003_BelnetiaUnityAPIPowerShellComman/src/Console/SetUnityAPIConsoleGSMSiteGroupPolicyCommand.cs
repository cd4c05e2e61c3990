/*
 * Sets the policy of a site group through the Console GSM client and writes the response to the
 * pipeline. There is no confirmation step. A Serialator check may return early; otherwise one
 * blocking request is sent, and its response is serialized to JSON under this class's name before
 * being output.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.PowerShell.Helpers;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client;


namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// The Alias attribute lets this command also be invoked as
    /// Set-UnityAPIConsoleGSMSiteGroupEndpointsPolicy.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "UnityAPIConsoleGSMSiteGroupPolicy")]
    [Alias("Set-UnityAPIConsoleGSMSiteGroupEndpointsPolicy")]
    public class SetUnityAPIConsoleGSMSiteGroupPolicyCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String SiteId { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String GroupId { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public System.String PolicyId { get; set; }

        protected override string SerialatorFilename => nameof(SetUnityAPIConsoleGSMSiteGroupPolicyCommand);

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // A true result stops the method before the client is used.
                if (GetDataAndWriteToPipelineTryFromSerialator<Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.SetSiteGroupPolicyResponse>()) return;

                var sdkClient = UnityAPIClient.GetConsoleGsmClient();
                if (sdkClient == null) { throw new Exception("Console client object could not be instantiated."); }
                    
                var resultObject =
                    sdkClient.SetSiteGroupPolicyAsync(new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.SetSiteGroupPolicyRequest
                        { GsmKey = GsmKey, SiteId = SiteId, GroupId = GroupId, PolicyId = PolicyId }, StopCmdletProcessing.Token).Result;

                var serialatorFilename =
                    Serialator.BuildFileName(SerialatorFilename, partNumber: -1, extension: "json");
                    
                // The response is written to disk before it reaches the pipeline, so a
                // serialization error keeps it from being output.
                Serialator.Serialize(serialatorFilename, resultObject);

                this.WriteObject(resultObject);
            }
            catch (AggregateException e)
            {
                // Rethrows the first inner exception instead of the wrapper.
                e.Handle(x => { throw x; });
            }
        }
    }
}
