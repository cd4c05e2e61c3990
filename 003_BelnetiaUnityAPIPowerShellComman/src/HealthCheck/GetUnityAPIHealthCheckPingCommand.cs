/*
 * Implements Get-UnityAPIHealthCheckPing: it gets a health-check client from the supplied SDK
 * client, waits on its ping call and writes the one PingResponse to the pipeline. This method
 * makes no Serialator read or write.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.HealthCheck;

namespace Belnetia.UnityAPI.PowerShell.Commands.HealthCheck
{
	[Cmdlet("Get", "UnityAPIHealthCheckPing")]
	public class GetUnityAPIHealthCheckPingCommand : UnityAPICmdletBase
	{			
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public UnityAPISDKClient UnityAPIClient { get; set; }
		
		protected override string SerialatorFilename { get => "GetUnityAPIHealthCheckPingCommand"; }
	
		protected override void GetDataAndWriteToPipeline()
		{
			try
			{
				IHealthCheckClient HealthCheckClient = UnityAPIClient.GetHealthCheckClient();
				
				if (HealthCheckClient == null)
					throw new Exception("HealthCheck client object could not be instantiated.");
				
				SDK.Client.HealthCheck.Models.PingResponse result = HealthCheckClient.PingAsync(StopCmdletProcessing.Token).Result;
				
				WriteObject(result);
			}
			catch (AggregateException ex)
			{
				// .Result wraps failures in an AggregateException. Throwing from the Handle
				// callback rethrows its first inner exception, so callers see the underlying
				// error.
				ex.Handle((x) =>
				{
					throw x;
				});
			}
			
		}
	}
}
