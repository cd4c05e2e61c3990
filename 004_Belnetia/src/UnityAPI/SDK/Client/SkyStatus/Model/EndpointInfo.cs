using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusSite.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatus.Model
{
    /// <summary>
    /// This class represents some information about an Endpoint, as found in the response of GetSiteEndpointsStatus.
    /// See <see cref="GetSiteEndpointsStatusResponseQueryResult"/> for more information.
    /// </summary>
    public class EndpointInfo
    {
        /// <summary>
        /// Allows casting a <see cref="GetSiteEndpointsStatusResponseQueryResult"/> as an <see cref="EndpointInfo"/>.
        /// </summary>
        public static explicit operator EndpointInfo( GetSiteEndpointsStatusResponseQueryResult queryResult )
        {
            // The cast adds no logic of its own, so a null argument throws ArgumentNullException
            // here rather than producing a null EndpointInfo.
            return FromGetSiteEndpointsStatusResponseQueryResult( queryResult );
        }

        /// <summary>
        /// Copies all properties of a <see cref="GetSiteEndpointsStatusResponseQueryResult"/> into a new <see cref="EndpointInfo"/>.
        /// </summary>
        /// <param name="queryResult">The query result you want to convert.</param>
        /// <returns>A constructed <see cref="EndpointInfo"/>.</returns>
        public static EndpointInfo FromGetSiteEndpointsStatusResponseQueryResult( GetSiteEndpointsStatusResponseQueryResult queryResult )
        {
            // Every property is read from queryResult below, so the null check has to come first
            // to report the argument name instead of failing with a NullReferenceException partway
            // through.
            if ( queryResult == null )
            {
                throw new ArgumentNullException( "queryResult" );
            }
            // Setters are private, so this initializer is the only place the values are assigned;
            // a field added to the query result is absent here until it is added both to this list
            // and as a property.
            return new EndpointInfo
            {
                BasicInfo = queryResult.BasicInfo,
                ExtendedInfo = queryResult.ExtendedInfo,
                TimesAndStats = queryResult.TimesAndStats,
                Scheduling = queryResult.Scheduling,
                EnabledFeatures = queryResult.EnabledFeatures,
                SystemAnalyzer = queryResult.SystemAnalyzer,
                OSAndVersions = queryResult.OSAndVersions,
                MasterKC = queryResult.MasterKC,
                KC = queryResult.KC,
                MachineID = queryResult.MachineID,
                LastChanged = queryResult.LastChanged,
                HostName = queryResult.HostName,
                IPAddress = queryResult.IPAddress,
                ClientVersion = queryResult.ClientVersion,
                OS = queryResult.OS,
                FirstSeen = queryResult.FirstSeen,
                LastSeen = queryResult.LastSeen,
                TimesSeen = queryResult.TimesSeen,
                Hidden = queryResult.Hidden,
                Deactivated = queryResult.Deactivated,
                ActivationStatusTime = queryResult.ActivationStatusTime
            };
        }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.BasicInfo.</summary>
        public GetSiteEndpointsStatusResponseQueryResultBasicInfo BasicInfo { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.ExtendedInfo.</summary>
        public GetSiteEndpointsStatusResponseQueryResultExtendedInfo ExtendedInfo { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.TimesAndStats.</summary>
        public GetSiteEndpointsStatusResponseQueryResultTimesAndStats TimesAndStats { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.Scheduling.</summary>
        public GetSiteEndpointsStatusResponseQueryResultScheduling Scheduling { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.EnabledFeatures.</summary>
        public GetSiteEndpointsStatusResponseQueryResultEnabledFeatures EnabledFeatures { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.SystemAnalyzer.</summary>
        public GetSiteEndpointsStatusResponseQueryResultSystemAnalyzer SystemAnalyzer { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.OSAndVersions.</summary>
        public GetSiteEndpointsStatusResponseQueryResultOSAndVersions OSAndVersions { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.MasterKC.</summary>
        public string MasterKC { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.KC.</summary>
        public string KC { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.MachineID.</summary>
        public string MachineID { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.LastChanged.</summary>
        public DateTime? LastChanged { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.HostName.</summary>
        public string HostName { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.IPAddress.</summary>
        public string IPAddress { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.ClientVersion.</summary>
        public string ClientVersion { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.OS.</summary>
        public string OS { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.FirstSeen.</summary>
        public DateTime? FirstSeen { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.LastSeen.</summary>
        public DateTime? LastSeen { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.TimesSeen.</summary>
        public int TimesSeen { get; private set; }

        /// <summary>Whether the Endpoint is Hidden or not.</summary>
        public bool Hidden { get; private set; }

        /// <summary>Whether the Endpoint is Deactivated or not.</summary>
        public bool Deactivated { get; private set; }

        /// <summary>Copy of GetSiteEndpointsStatusResponseQueryResult.ActivationStatusTime.</summary>
        public DateTime? ActivationStatusTime { get; private set; }
    }
}
