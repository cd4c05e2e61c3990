/*
 * Implements a cmdlet that returns the endpoint usage summary for sites under one GsmKey, with
 * optional ReportType and EffectiveDate. A hit from the base class's saved-file helper ends the
 * method. Otherwise one request is sent, and its response is saved as a single JSON file with part
 * -1 and written once to the pipeline.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
	[Cmdlet("Get", "UnityAPISkyStatusReportingSitesEndpointsUsageSummary")]
	[Alias("Get-UnityAPISkyStatusReportingEndpointUsageSites")]
	public class GetUnityAPISkyStatusReportingSitesEndpointsUsageSummaryCommand : UnityAPICmdletBase
	{			
		
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public UnityAPISDKClient UnityAPIClient { get; set; }
	
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public string GsmKey { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public string ReportType { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public DateTime? EffectiveDate { get; set; }
		
		protected override string SerialatorFilename { get => "GetUnityAPISkyStatusReportingSitesEndpointsUsageSummaryCommand"; }
	
		protected override void GetDataAndWriteToPipeline()
		{
			try
			{
				// Attempt serialization
				if (GetDataAndWriteToPipelineTryFromSerialator<SDK.Client.SkyStatusReporting.Models.GetSitesEndpointsUsageSummaryResponse>())
					return;
				
				SDK.Client.SkyStatusReporting.Models.GetSitesEndpointsUsageSummaryResponse response = null;
				
				// The reporting client is obtained only after the saved-file check fails, so a run
				// served from saved files never touches the SDK client.
				ISkyStatusReportingClient SkyStatusReportingClient = UnityAPIClient.GetSkyStatusReportingClient();
				
				if (SkyStatusReportingClient == null)
					throw new Exception("SkyStatus client object could not be instantiated.");
			
				SDK.Client.SkyStatusReporting.Models.GetSitesEndpointsUsageSummaryRequest GetSkyStatusReportingSitesEndpointsUsageSummaryRequest = new SDK.Client.SkyStatusReporting.Models.GetSitesEndpointsUsageSummaryRequest()
				{
					GsmKey = GsmKey,
					ReportType = ReportType,
					EffectiveDate = EffectiveDate
				};

				// The token from StopCmdletProcessing is passed into the pending call, and .Result
				// then blocks until the response arrives.
				response = SkyStatusReportingClient.GetSitesEndpointsUsageSummaryAsync(GetSkyStatusReportingSitesEndpointsUsageSummaryRequest, StopCmdletProcessing.Token).Result;
				
				PowerShell.Serialization.Serialator.Serialize(PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename, -1, "json"), response);
				
				WriteObject(response);
			}
			catch (AggregateException ex)
			{
				// Rethrows the first inner exception, so the cmdlet fails with the underlying
				// error.
				ex.Handle((x) =>
				{
					throw x;
				});
			}
			
		}
	}
}
