/*
 * Deletes a site group through the console client's DeleteSiteGroupAsync call, behind PowerShell
 * confirmation. Because ConfirmImpact is High, ShouldProcess prompts under the default
 * confirmation preference, and -WhatIf makes it return false. Either -Force or a confirmed prompt
 * lets execution into the shared flow. That flow runs the serializer check, gets the client,
 * builds and sends the request, serializes the response and writes it to the pipeline.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Remove, "UnityAPIConsoleGSMSiteGroup",
            ConfirmImpact = ConfirmImpact.High, SupportsShouldProcess = true)]
    public class RemoveUnityAPIConsoleGSMSiteGroupCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SiteId { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GroupId { get; set; }
        /// <summary>
        /// NewGroupId is optional and reaches the request as null when omitted.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string NewGroupId { get; set; }
        /// <summary>
        /// Force short-circuits the confirmation below, which lets scripts delete without a prompt.
        /// </summary>
        [Parameter]
        public SwitchParameter Force { get; set; }

        protected override string SerialatorFilename
        {
            get { return "RemoveUnityAPIConsoleGSMSiteGroupCommand"; }
        }

        protected override void GetDataAndWriteToPipeline()
        {
            // Because of the || short-circuit, ShouldProcess is not called when -Force is set. The
            // check runs before the serializer path, so a declined prompt or -WhatIf skips the
            // serializer check as well as the delete. GroupId is the target text shown in the
            // prompt.
            if (Force || ShouldProcess(GroupId))
            {
                try
                {
                    // Returning here on a true result means no delete request is sent.
                    if (GetDataAndWriteToPipelineTryFromSerialator<DeleteSiteGroupResponse>()) { return; }
                    
                    DeleteSiteGroupResponse response = null;

                    Belnetia.UnityAPI.SDK.Client.ConsoleGsm.IConsoleGsmClient client = UnityAPIClient.GetConsoleGsmClient();
                    // A null client raises a plain Exception outside the AggregateException catch,
                    // so it propagates unchanged.
                    if (client == null) 
                    {
                        throw new Exception("Console client object could not be instantiated.");
                    }

                    var request = new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.DeleteSiteGroupRequest 
                    { 
                        GsmKey = GsmKey,
                        SiteId = SiteId,
                        GroupId = GroupId,
                        NewGroupId = NewGroupId
                        
                    };
                    // .Result blocks on the delete, and a faulted task arrives here as an
                    // AggregateException.
                    response = client.DeleteSiteGroupAsync(request, StopCmdletProcessing.Token).Result;

                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), response);
                    WriteObject(response);
                }
                catch (AggregateException aggregateException)
                {
                    // The first inner exception is thrown as itself from inside Handle, replacing
                    // the AggregateException the caller would otherwise receive.
                    aggregateException.Handle((x) => 
                    {
                        throw x;
                    }); 
                }
            }
        }
    }
}
