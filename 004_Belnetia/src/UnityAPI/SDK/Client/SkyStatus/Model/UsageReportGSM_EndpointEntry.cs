using System;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatus.Model
{
    /// <summary>
    /// This class represents a single endpoint, as found in the response of the site endpoints usage report.
    /// See <see cref="GetSiteEndpointsUsageDetailsResponseEndpoint"/> for more information.
    /// </summary>
    public class UsageReportGSM_EndpointEntry
    {
        /// <summary>
        /// Allows casting a <see cref="GetSiteEndpointsUsageDetailsResponseEndpoint"/> as an <see cref="UsageReportGSM_EndpointEntry"/>.
        /// </summary>
        public static explicit operator UsageReportGSM_EndpointEntry( GetSiteEndpointsUsageDetailsResponseEndpoint endpoint )
        {
            // The explicit cast is only a shorthand for the factory method and inherits its null
            // check, so a null endpoint throws ArgumentNullException.
            return FromGetSiteEndpointsUsageDetailsResponseEndpoint( endpoint );
        }

        /// <summary>
        /// Copies all properties of a <see cref="GetSiteEndpointsUsageDetailsResponseEndpoint"/> into a new <see cref="UsageReportGSM_EndpointEntry"/>.
        /// </summary>
        /// <param name="endpoint">The endpoint you want to convert.</param>
        /// <returns>A constructed <see cref="UsageReportGSM_EndpointEntry"/>.</returns>
        public static UsageReportGSM_EndpointEntry FromGetSiteEndpointsUsageDetailsResponseEndpoint( GetSiteEndpointsUsageDetailsResponseEndpoint endpoint )
        {
            // Null is rejected first because every assignment below dereferences endpoint.
            if ( endpoint == null )
            {
                throw new ArgumentNullException( "endpoint" );
            }
            // The setters are private, so this initializer alone fills the entry, and any field
            // added to the response has to be copied here as well.
            return new UsageReportGSM_EndpointEntry
            {
                MachineId = endpoint.MachineId,
                SiteId = endpoint.SiteId,
                SiteKey = endpoint.SiteKey,
                HostName = endpoint.HostName,
                FriendlyHostName = endpoint.FriendlyHostName,
                LastSeen = endpoint.LastSeen,
                DeviceType = endpoint.DeviceType,
                OS = endpoint.OS,
                IsHidden = endpoint.IsHidden,
                IsDeactivated = endpoint.IsDeactivated,
                IsTrial = endpoint.IsTrial,
                ActivationStatusTime = endpoint.ActivationStatusTime
            };
        }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.MachineId.</summary>
        public string MachineId { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.SiteId.</summary>
        public string SiteId { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.SiteKey.</summary>
        public string SiteKey { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.HostName.</summary>
        public string HostName { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.FriendlyHostName.</summary>
        public string FriendlyHostName { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.LastSeen.</summary>
        public DateTime? LastSeen { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.DeviceType.</summary>
        public string DeviceType { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.OS.</summary>
        public string OS { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.IsHidden.</summary>
        public bool IsHidden { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.IsDeactivated.</summary>
        public bool IsDeactivated { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.IsTrial.</summary>
        public bool IsTrial { get; private set; }

        /// <summary>Copy of GetSiteEndpointsUsageDetailsResponseEndpoint.ActivationStatusTime.</summary>
        public DateTime? ActivationStatusTime { get; private set; }
    }
}
