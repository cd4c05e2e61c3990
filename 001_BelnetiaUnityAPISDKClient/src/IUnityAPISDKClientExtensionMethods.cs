using Belnetia.UnityAPI.SDK.Client;
using System;
using System.Linq;

namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// Extension methods for adding service clients to and from an IUnityAPISDKClient
    /// </summary>
    public static class IUnityAPISDKClientExtensionMethods
    {
        /// <summary>
        /// Gets the Console Access client from the client
        /// </summary>
		/// <param name="sdkClient">The shared SDK client</param>
        /// <returns>A Console Access client</returns>
        public static ConsoleAccess.IConsoleAccessClient GetConsoleAccessClient(this IUnityAPISDKClient sdkClient)
        {
            // Extension methods can be invoked on a null reference without a
            // NullReferenceException, so the null check must be explicit to fail with the
            // parameter name.
            if (sdkClient == null)
            {
                throw new ArgumentNullException("sdkClient");
            }

			// A factory is passed rather than an instance, so constructing the client is left to
			// GetOrAddServiceClient and callers share whatever it holds for this type.
			return sdkClient.GetOrAddServiceClient(() => new ConsoleAccess.ConsoleAccessClient(sdkClient));
        }

        /// <summary>
        /// Gets the console gsm client from the client
        /// </summary>
		/// <param name="sdkClient">The shared SDK client</param>
        /// <returns>A console gsm client</returns>
        public static ConsoleGsm.IConsoleGsmClient GetConsoleGsmClient(this IUnityAPISDKClient sdkClient)
        {
            // Same null guard as every getter here; it must run before the lambda captures
            // sdkClient.
            if (sdkClient == null)
            {
                throw new ArgumentNullException("sdkClient");
            }

			// The new client is bound to the same shared SDK client it is fetched from.
			return sdkClient.GetOrAddServiceClient(() => new ConsoleGsm.ConsoleGsmClient(sdkClient));
        }

        /// <summary>
        /// Gets the EComLicenses client from the client
        /// </summary>
		/// <param name="sdkClient">The shared SDK client</param>
        /// <returns>A EComLicenses client</returns>
        public static EComLicenses.IEComLicensesClient GetEComLicensesClient(this IUnityAPISDKClient sdkClient)
        {
            // Null guard kept separate from the lookup so the exception names this argument.
            if (sdkClient == null)
            {
                throw new ArgumentNullException("sdkClient");
            }

			// Keyed by the returned client type, so each getter must request a distinct interface
			// type.
			return sdkClient.GetOrAddServiceClient(() => new EComLicenses.EComLicensesClient(sdkClient));
        }

        /// <summary>
        /// Gets the EComOrders client from the client
        /// </summary>
		/// <param name="sdkClient">The shared SDK client</param>
        /// <returns>A EComOrders client</returns>
        public static EComOrders.IEComOrdersClient GetEComOrdersClient(this IUnityAPISDKClient sdkClient)
        {
            // Guard against a null receiver before any lookup.
            if (sdkClient == null)
            {
                throw new ArgumentNullException("sdkClient");
            }

			// The factory runs only if GetOrAddServiceClient decides to invoke it.
			return sdkClient.GetOrAddServiceClient(() => new EComOrders.EComOrdersClient(sdkClient));
        }

        /// <summary>
        /// Gets the EComShop client from the client
        /// </summary>
		/// <param name="sdkClient">The shared SDK client</param>
        /// <returns>A EComShop client</returns>
        public static EComShop.IEComShopClient GetEComShopClient(this IUnityAPISDKClient sdkClient)
        {
            // Guard against a null receiver before any lookup.
            if (sdkClient == null)
            {
                throw new ArgumentNullException("sdkClient");
            }

			// The shop client is built around the shared SDK client, not a copy of its settings.
			return sdkClient.GetOrAddServiceClient(() => new EComShop.EComShopClient(sdkClient));
        }

        /// <summary>
        /// Gets the HealthCheck client from the client
        /// </summary>
		/// <param name="sdkClient">The shared SDK client</param>
        /// <returns>A HealthCheck client</returns>
        public static HealthCheck.IHealthCheckClient GetHealthCheckClient(this IUnityAPISDKClient sdkClient)
        {
            // Guard against a null receiver before any lookup.
            if (sdkClient == null)
            {
                throw new ArgumentNullException("sdkClient");
            }

			// Health check client shares the parent's configuration via the passed sdkClient.
			return sdkClient.GetOrAddServiceClient(() => new HealthCheck.HealthCheckClient(sdkClient));
        }

        /// <summary>
        /// Gets the NotificationsSubscriptions client from the client
        /// </summary>
		/// <param name="sdkClient">The shared SDK client</param>
        /// <returns>A NotificationsSubscriptions client</returns>
        public static NotificationsSubscriptions.INotificationsSubscriptionsClient GetNotificationsSubscriptionsClient(this IUnityAPISDKClient sdkClient)
        {
            // Guard against a null receiver before any lookup.
            if (sdkClient == null)
            {
                throw new ArgumentNullException("sdkClient");
            }

			// Notifications client is created lazily through the shared factory pattern.
			return sdkClient.GetOrAddServiceClient(() => new NotificationsSubscriptions.NotificationsSubscriptionsClient(sdkClient));
        }

        /// <summary>
        /// Gets the SkyStatusGsm client from the client
        /// </summary>
		/// <param name="sdkClient">The shared SDK client</param>
        /// <returns>A SkyStatusGsm client</returns>
        public static SkyStatusGsm.ISkyStatusGsmClient GetSkyStatusGsmClient(this IUnityAPISDKClient sdkClient)
        {
            // Guard against a null receiver before any lookup.
            if (sdkClient == null)
            {
                throw new ArgumentNullException("sdkClient");
            }

			// Status GSM client is created lazily through the shared factory pattern.
			return sdkClient.GetOrAddServiceClient(() => new SkyStatusGsm.SkyStatusGsmClient(sdkClient));
        }

        /// <summary>
        /// Gets the SkyStatusReporting client from the client
        /// </summary>
		/// <param name="sdkClient">The shared SDK client</param>
        /// <returns>A SkyStatusReporting client</returns>
        public static SkyStatusReporting.ISkyStatusReportingClient GetSkyStatusReportingClient(this IUnityAPISDKClient sdkClient)
        {
            // Guard against a null receiver before any lookup.
            if (sdkClient == null)
            {
                throw new ArgumentNullException("sdkClient");
            }

			// Status reporting client is created lazily through the shared factory pattern.
			return sdkClient.GetOrAddServiceClient(() => new SkyStatusReporting.SkyStatusReportingClient(sdkClient));
        }

        /// <summary>
        /// Gets the SkyStatusSite client from the client
        /// </summary>
		/// <param name="sdkClient">The shared SDK client</param>
        /// <returns>A SkyStatusSite client</returns>
        public static SkyStatusSite.ISkyStatusSiteClient GetSkyStatusSiteClient(this IUnityAPISDKClient sdkClient)
        {
            // Guard against a null receiver before any lookup.
            if (sdkClient == null)
            {
                throw new ArgumentNullException("sdkClient");
            }

			// Status site client is created lazily through the shared factory pattern.
			return sdkClient.GetOrAddServiceClient(() => new SkyStatusSite.SkyStatusSiteClient(sdkClient));
        }

        /// <summary>
        /// Gets the SkyStatusUsage client from the client
        /// </summary>
		/// <param name="sdkClient">The shared SDK client</param>
        /// <returns>A SkyStatusUsage client</returns>
        public static SkyStatusUsage.ISkyStatusUsageClient GetSkyStatusUsageClient(this IUnityAPISDKClient sdkClient)
        {
            // Guard against a null receiver before any lookup.
            if (sdkClient == null)
            {
                throw new ArgumentNullException("sdkClient");
            }

			// Status usage client is created lazily through the shared factory pattern.
			return sdkClient.GetOrAddServiceClient(() => new SkyStatusUsage.SkyStatusUsageClient(sdkClient));
        }
    }
}
