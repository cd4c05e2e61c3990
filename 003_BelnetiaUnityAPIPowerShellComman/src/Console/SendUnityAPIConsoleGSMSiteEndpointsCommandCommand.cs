/*
 * Sends a named command to endpoints of a site through SendSiteEndpointsCommandAsync. Confirmation
 * applies only to the commands listed in needsAttentionCommands, and any other command runs
 * without a prompt. Once past that gate, the method follows the shared cmdlet order. It checks the
 * serializer, gets the client, builds the request from the parameters and blocks on the call, then
 * serializes the response before writing it to the pipeline.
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
    [Cmdlet(VerbsCommunications.Send, "UnityAPIConsoleGSMSiteEndpointsCommand",
            ConfirmImpact = ConfirmImpact.High, SupportsShouldProcess = true)]
    public class SendUnityAPIConsoleGSMSiteEndpointsCommandCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SiteId { get; set; }
        /// <summary>
        /// EndpointsList is optional, so it can be null both in the request and as the
        /// ShouldProcess target text.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string EndpointsList { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string Command { get; set; }
        /// <summary>
        /// Parameters is an opaque string passed through to the request without parsing.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string Parameters { get; set; }
        [Parameter]
        public SwitchParameter Force { get; set; }

        protected override string SerialatorFilename
        {
            get { return "SendUnityAPIConsoleGSMSiteEndpointsCommandCommand"; }
        }

        /// <summary>
        /// The command names are matched case-insensitively with an ordinal comparison, so
        /// "Restart" or "UNINSTALL" also count as needing confirmation. Adding a name here puts
        /// that command behind the prompt.
        /// </summary>
        string[] needsAttentionCommands = new string[] {"uninstall", "changekeycode", "restart"};
        
        protected override void GetDataAndWriteToPipeline()
        {
            // The gate is three-way and short-circuits. A command not in the list proceeds
            // immediately, even under -WhatIf. A listed command proceeds if -Force is set, and
            // otherwise only if ShouldProcess approves. For example, Command "restart" without
            // -Force prompts, while any unlisted command never does.
            if (!needsAttentionCommands.Contains(Command, StringComparer.OrdinalIgnoreCase)
                || Force || ShouldProcess(EndpointsList))
            {
                try
                {
                    // A true result from the base class ends the method before the command is
                    // sent.
                    if (GetDataAndWriteToPipelineTryFromSerialator<SendSiteEndpointsCommandResponse>()) { return; }
                    
                    SendSiteEndpointsCommandResponse response = null;

                    Belnetia.UnityAPI.SDK.Client.ConsoleGsm.IConsoleGsmClient client = UnityAPIClient.GetConsoleGsmClient();
                    // A null client throws a plain Exception, which the AggregateException catch
                    // does not intercept.
                    if (client == null) 
                    {
                        throw new Exception("Console client object could not be instantiated.");
                    }

                    var request = new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.SendSiteEndpointsCommandRequest 
                    { 
                        GsmKey = GsmKey,
                        SiteId = SiteId,
                        EndpointsList = EndpointsList,
                        Command = Command,
                        Parameters = Parameters
                        
                    };
                    // The call blocks on .Result, and the StopCmdletProcessing token is what the
                    // async call receives for cancellation.
                    response = client.SendSiteEndpointsCommandAsync(request, StopCmdletProcessing.Token).Result;

                    Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), response);
                    WriteObject(response);
                }
                catch (AggregateException aggregateException)
                {
                    // Throwing from Handle surfaces the first inner exception directly and stops
                    // processing the rest.
                    aggregateException.Handle((x) => 
                    {
                        throw x;
                    }); 
                }
            }
        }
    }
}
