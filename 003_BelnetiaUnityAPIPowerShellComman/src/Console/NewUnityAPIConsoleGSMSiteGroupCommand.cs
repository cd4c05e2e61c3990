/*
 * Creates a group inside a site by sending a CreateSiteGroupRequest through the console client.
 * The method shares the fixed order of the other console cmdlets. It checks the base-class
 * serializer first, then obtains the client and fails if there is none. It then builds the
 * request, calls and blocks, and only after that serializes the response and writes it out.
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
    [Cmdlet(VerbsCommon.New, "UnityAPIConsoleGSMSiteGroup")]
    public class NewUnityAPIConsoleGSMSiteGroupCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SiteId { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GroupName { get; set; }
        /// <summary>
        /// GroupName and GroupDescription are both mandatory, so an empty description must still be
        /// supplied as a non-empty value for binding to succeed.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GroupDescription { get; set; }
        /// <summary>
        /// PolicyId is the only optional value here; it is null in the request when not given.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string PolicyId { get; set; }

        protected override string SerialatorFilename
        {
            get { return "NewUnityAPIConsoleGSMSiteGroupCommand"; }
        }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // A true return means the response came from the base-class path, and no group is
                // created by this invocation.
                if (GetDataAndWriteToPipelineTryFromSerialator<CreateSiteGroupResponse>()) { return; }
                
                CreateSiteGroupResponse response = null;

                Belnetia.UnityAPI.SDK.Client.ConsoleGsm.IConsoleGsmClient client = UnityAPIClient.GetConsoleGsmClient();
                // A null client raises a plain Exception, which is not caught by the
                // AggregateException handler below.
                if (client == null) 
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                var request = new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.CreateSiteGroupRequest 
                { 
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    GroupName = GroupName,
                    GroupDescription = GroupDescription,
                    PolicyId = PolicyId
                    
                };
                // The method waits for CreateSiteGroupAsync via .Result, passing the
                // StopCmdletProcessing token.
                response = client.CreateSiteGroupAsync(request, StopCmdletProcessing.Token).Result;

                // Serializing before WriteObject means the pipeline sees the response only after
                // it has been handed to Serialator.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), response);
                WriteObject(response);
            }
            catch (AggregateException aggregateException)
            {
                // Rethrowing inside Handle exposes the first inner exception from the task instead
                // of the wrapping AggregateException.
                aggregateException.Handle((x) => 
                {
                    throw x;
                }); 
            }
        }
    }
}
