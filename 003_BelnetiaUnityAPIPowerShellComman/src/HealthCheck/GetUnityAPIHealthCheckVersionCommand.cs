/*
 * Implements Get-UnityAPIHealthCheckVersion the same way as the ping command: get the health-check
 * client, block on GetVersionAsync and write the single GetVersionResponse. Nothing is saved to or
 * read from Serialator files.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.HealthCheck;

namespace Belnetia.UnityAPI.PowerShell.Commands.HealthCheck
{
	[Cmdlet("Get", "UnityAPIHealthCheckVersion")]
	public class GetUnityAPIHealthCheckVersionCommand : UnityAPICmdletBase
	{			
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public UnityAPISDKClient UnityAPIClient { get; set; }
		
		protected override string SerialatorFilename { get => "GetUnityAPIHealthCheckVersionCommand"; }
	
		protected override void GetDataAndWriteToPipeline()
		{
			try
			{
				IHealthCheckClient HealthCheckClient = UnityAPIClient.GetHealthCheckClient();
				
				// A null client raises a plain Exception, which is not an AggregateException and
				// so passes the catch below untouched.
				if (HealthCheckClient == null)
					throw new Exception("HealthCheck client object could not be instantiated.");
				
				SDK.Client.HealthCheck.Models.GetVersionResponse result = HealthCheckClient.GetVersionAsync(StopCmdletProcessing.Token).Result;
				
				WriteObject(result);
			}
			catch (AggregateException ex)
			{
				ex.Handle((x) =>
				{
					throw x;
				});
			}
			
		}
	}
}
