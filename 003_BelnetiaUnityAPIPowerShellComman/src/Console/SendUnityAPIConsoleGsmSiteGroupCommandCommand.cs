/*
 * Sends a named command to a whole site group through SendSiteGroupCommandAsync. Only the commands
 * in needsAttentionCommands go through confirmation, and the group id is the prompt target. After
 * the gate, the method follows the shared order. It checks the base-class serializer, gets the
 * console client and sends a request built from the parameters. Then it blocks for the result,
 * serializes the response and writes it to the pipeline.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Collections.Concurrent;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommunications.Send, "UnityAPIConsoleGSMSiteGroupCommand",
            ConfirmImpact = ConfirmImpact.High, SupportsShouldProcess = true)]
    [Alias("Send-UnityAPIConsoleGSMSiteGroupEndpointsCommand")]
    public class SendUnityAPIConsoleGSMSiteGroupCommandCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SiteId { get; set; }
        /// <summary>
        /// Unlike the endpoints variant, GroupId is mandatory, so the ShouldProcess target below is
        /// always a bound value.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GroupId { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string Command { get; set; }
        /// <summary>
        /// Parameters is passed through untouched as a single string.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string Parameters { get; set; }
        [Parameter]
        public SwitchParameter Force { get; set; }

        protected override string SerialatorFilename
        {
            get { return "SendUnityAPIConsoleGSMSiteGroupCommandCommand"; }
        }
        /// <summary>
        /// The matching is ordinal and case-insensitive, so "ChangeKeyCode" counts as a listed
        /// command.
        /// </summary>
        string[] needsAttentionCommands = new string[] {"uninstall", "changekeycode", "restart"};
        protected override void GetDataAndWriteToPipeline()
        {
            // A command not in the list skips confirmation entirely, even under -WhatIf. A listed
            // command needs -Force or an approved ShouldProcess. For example, "uninstall" without
            // -Force prompts with GroupId as the target, and declining skips everything below,
            // including the serializer check.
            if (!needsAttentionCommands.Contains(Command, StringComparer.OrdinalIgnoreCase)
                || Force || ShouldProcess(GroupId))
            {
                try
                {
                    // When the base-class check reports true, the method returns and no command is
                    // sent.
                    if (GetDataAndWriteToPipelineTryFromSerialator<SendSiteGroupCommandResponse>()) { return; }
                    
                    SendSiteGroupCommandResponse response = null;

                    Belnetia.UnityAPI.SDK.Client.ConsoleGsm.IConsoleGsmClient client = UnityAPIClient.GetConsoleGsmClient();
                    // A null client raises a plain Exception that bypasses the AggregateException
                    // catch below.
                    if (client == null) 
                    {
                        throw new Exception("Console client object could not be instantiated.");
                    }

                    var request = new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.SendSiteGroupCommandRequest 
                    { 
                        GsmKey = GsmKey,
                        SiteId = SiteId,
                        GroupId = GroupId,
                        Command = Command,
                        Parameters = Parameters
                        
                    };
                    // .Result makes the cmdlet wait for the group command, so task failures arrive
                    // as an AggregateException.
                    response = client.SendSiteGroupCommandAsync(request, StopCmdletProcessing.Token).Result;

                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), response);
                    WriteObject(response);
                }
                catch (AggregateException aggregateException)
                {
                    // The lambda rethrows the first inner exception as itself, so the caller never
                    // sees the wrapper.
                    aggregateException.Handle((x) => 
                    {
                        throw x;
                    }); 
                }
            }
        }
    }
}
