/*
 * Implements a cmdlet returning the DNSP usage summary across sites for a GsmKey; unlike the
 * single-site commands it takes no KeyCode. It returns early when the base helper serves saved
 * data. Otherwise it sends one request through the SkyStatus reporting client, saves the response
 * under part -1 and writes it to the pipeline.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
	[Cmdlet("Get", "UnityAPISkyStatusReportingSitesDNSPUsageSummary")]
	[Alias("Get-UnityAPISkyStatusReportingDNSPUsageSites")]
	public class GetUnityAPISkyStatusReportingSitesDNSPUsageSummaryCommand : UnityAPICmdletBase
	{			
		#region Command Parameters
		
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public UnityAPISDKClient UnityAPIClient { get; set; }
	
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public string GsmKey { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public string ReportType { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public DateTime? EffectiveDate { get; set; }
		
		#endregion
		
		protected override string SerialatorFilename { get => "GetUnityAPISkyStatusReportingSitesDNSPUsageSummaryCommand"; }
	
		protected override void GetDataAndWriteToPipeline()
		{
			try
			{
				// Attempt serialization
				if (GetDataAndWriteToPipelineTryFromSerialator<SDK.Client.SkyStatusReporting.Models.GetSitesDnspUsageSummaryResponse>())
					return;
				
				SDK.Client.SkyStatusReporting.Models.GetSitesDnspUsageSummaryResponse response = null;
			
				ISkyStatusReportingClient SkyStatusReportingClient = UnityAPIClient.GetSkyStatusReportingClient();
				
				if (SkyStatusReportingClient == null)
					throw new Exception("SkyStatus client object could not be instantiated.");
			
				// Only GsmKey, ReportType and EffectiveDate are sent. The two optional ones stay
				// null when not supplied.
				SDK.Client.SkyStatusReporting.Models.GetSitesDnspUsageSummaryRequest GetSkyStatusReportingSitesDNSPUsageSummaryRequest = new SDK.Client.SkyStatusReporting.Models.GetSitesDnspUsageSummaryRequest()
				{
					GsmKey = GsmKey,
					ReportType = ReportType,
					EffectiveDate = EffectiveDate
				};

				// Waiting on .Result turns this into a synchronous call, and failures arrive
				// wrapped in an AggregateException.
				response = SkyStatusReportingClient.GetSitesDnspUsageSummaryAsync(GetSkyStatusReportingSitesDNSPUsageSummaryRequest, StopCmdletProcessing.Token).Result;
				
				PowerShell.Serialization.Serialator.Serialize(PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename, -1, "json"), response);
				
				WriteObject(response);
			}
			catch (AggregateException ex)
			{
				// The first inner exception is thrown out of Handle, so the caller sees the
				// service error itself rather than the wrapper.
				ex.Handle((x) =>
				{
					throw x;
				});
			}
			
		}
	}
}
