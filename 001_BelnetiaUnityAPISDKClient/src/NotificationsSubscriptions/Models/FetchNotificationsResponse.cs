using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    /// <summary>
    /// Response from <see cref="INotificationsSubscriptionsClient.FetchNotificationsAsync"/>.
    /// </summary>
    public class FetchNotificationsResponse : UnityAPIResponse
    {
        /// <summary>
        /// The subscription id.
        /// </summary>
        public string SubscriptionId { get; private set; }
        /// <summary>
        /// The number of notifications in this response.
        /// </summary>
        public int Count { get; private set; }
        /// <summary>
        /// The position of the next notifiaction to fetch. Use in the next call to FetchNotifications to begin
        /// fetching the next batch of notifications.
        /// </summary>
        public string NextPosition { get; private set; }
        /// <summary>
        /// If <see langword="true" />, returned the maximum amount of notifications (500), and more notifications are
        /// available.
        /// </summary>
        public bool MoreAvailable { get; private set; }
        /// <summary>
        /// One or more notifications.
        /// </summary>
        public IEnumerable<FetchNotificationsResponseNotification> Notifications { get; private set; } = new List<FetchNotificationsResponseNotification>();
    }

    /// <summary>
    /// One or more notifications.
    /// </summary>
    public class FetchNotificationsResponseNotification
    {
        /// <summary>
        /// The type of event producing this notification:
        /// <list type="table">
        /// <listheader>
        /// <description>Values</description>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <description>"EndpointFileDetection"</description>
        /// <description>Refer to <see cref="FetchNotificationsResponseNotification.EndpointFileDetectionEvent"/>.</description>
        /// </item>
        /// <item>
        /// <description>"WTSUrlAction"</description>
        /// <description>Refer to <see cref="FetchNotificationsResponseNotification.WtsUrlActionEvent"/>.</description>
        /// </item>
        /// </list>
        /// </summary>
        public string EventType { get; private set; }
        /// <summary>
        /// The name of the detected object that generated this event.
        /// </summary>
        public string EventObjectName { get; private set; }
        /// <summary>
        /// A unique id of the event.
        /// </summary>
        public string UnityAPIEventId { get; private set; }
        /// <summary>
        /// EndpointFileDetection notification for an EndpointFileDetection event.
        /// </summary>
        public FetchNotificationsResponseNotificationEndpointFileDetectionEvent EndpointFileDetectionEvent { get; private set; }
        /// <summary>
        /// WTSUrlAction notification for a WTSUrlAction event.
        /// </summary>
        public FetchNotificationsResponseNotificationWtsUrlActionEvent WtsUrlActionEvent { get; private set; }
    }

    /// <summary>
    /// This type has a value only when EventType is "EndpointFileDetection". For other event types,
    /// the EndpointFileDetectionEvent property on the notification is expected to be null.
    /// Timestamp is a non-nullable DateTime, so if the payload omits it, it reads as
    /// DateTime.MinValue rather than null.
    /// </summary>
    public class FetchNotificationsResponseNotificationEndpointFileDetectionEvent
    {
        /// <summary>
        /// The date and time the event occurred.
        /// <para>ISO-8601 response. Example: 2021-01-01T12:00:00Z or 2021-01-01T12:00:00-00:00.</para>
        /// </summary>
        public DateTime Timestamp { get; private set; }
        /// <summary>
        /// The GSM, site and machine fields below have no description. They are plain strings
        /// copied from the payload and may be null when the service omits them.
        /// </summary>
        public string GSMKey { get; private set; }
        public string GSMConsoleName { get; private set; }
        /// <summary>
        /// SiteKey and SiteId are separate strings. Do not assume one can be derived from the
        /// other.
        /// </summary>
        public string SiteKey { get; private set; }
        public string SiteId { get; private set; }
        public string SiteName { get; private set; }
        /// <summary>
        /// MachineId and HostName both identify the endpoint, but only MachineId reads as an
        /// identifier. HostName is whatever the payload reports.
        /// </summary>
        public string MachineId { get; private set; }
        public string HostName { get; private set; }
        /// <summary>
        /// PublicIP is kept as a string, not as a parsed IPAddress, so any format the service sends
        /// is accepted.
        /// </summary>
        public string PublicIP { get; private set; }
        /// <summary>
        /// Information about the scan that produced this event.
        /// </summary>
        public FetchNotificationsResponseNotificationEndpointFileDetectionEventScanInfo ScanInfo { get; private set; }
        /// <summary>
        /// Information about the file that produced this event.
        /// </summary>
        public FetchNotificationsResponseNotificationEndpointFileDetectionEventDetectionInfo DetectionInfo { get; private set; }
    }

    /// <summary>
    /// Information about the file that produced this event.
    /// </summary>
    public class FetchNotificationsResponseNotificationEndpointFileDetectionEventDetectionInfo
    {
        /// <summary>
        /// The file's full name.
        /// </summary>
        public string FileName { get; private set; }
        /// <summary>
        /// The file's full path.
        /// </summary>
        public string FilePath { get; private set; }
        /// <summary>
        /// The file's size in bytes.
        /// </summary>
        public long FileSize { get; private set; }
        /// <summary>
        /// The file's MD5 hash.
        /// </summary>
        public string FileMD5 { get; private set; }
        /// <summary>
        /// The file's SHA-256 hash.
        /// </summary>
        public string FileSHA256 { get; private set; }
        /// <summary>
        /// The verdict on the detected file:
        /// <list type="table">
        /// <listheader>
        /// <description>Values</description>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <description>"TP"</description>
        /// <description>A "True Positive" is a malicious file identified as a threat.</description>
        /// </item>
        /// <item>
        /// <description>"FP"</description>
        /// <description>A "False Positive" is a benign file identified as a threat.</description>
        /// </item>
        /// </list>
        /// </summary>
        public string Determination { get; private set; }
        /// <summary>
        /// The malware group of the detected file.
        /// </summary>
        public string MalwareGroup { get; private set; }
    }

    /// <summary>
    /// Information about the scan that produced this event.
    /// </summary>
    public class FetchNotificationsResponseNotificationEndpointFileDetectionEventScanInfo
    {
        /// <summary>
        /// The scan's unique id. Returned for scanType "Realtime" only.
        /// </summary>
        public string ScanId { get; private set; }
        /// <summary>
        /// The type of scan that produced this event:
        /// <list type="table">
        /// <listheader>
        /// <description>Values</description>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <description>"OnDemand"</description>
        /// <description>Manual scan</description>
        /// </item>
        /// <item>
        /// <description>"Realtime"</description>
        /// <description>Real-time file system activity monitoring</description>
        /// </item>
        /// </list>
        /// </summary>
        public string ScanType { get; private set; }
    }

    /// <summary>
    /// WTSUrlAction notification for a WTSUrlAction event.
    /// </summary>
    public class FetchNotificationsResponseNotificationWtsUrlActionEvent
    {
        /// <summary>
        /// The date and time the event occurred.
        /// <para>ISO-8601 response. Example: 2021-01-01T12:00:00Z or 2021-01-01T12:00:00-00:00.</para>
        /// </summary>
        public DateTime Timestamp { get; private set; }
        /// <summary>
        /// This type has a value only when EventType is "WTSUrlAction". Timestamp is non-nullable
        /// here too and reads as DateTime.MinValue if the payload omits it.
        /// </summary>
        public string GSMKey { get; private set; }
        public string GSMConsoleName { get; private set; }
        /// <summary>
        /// As in the file detection event, SiteKey and SiteId are separate strings.
        /// </summary>
        public string SiteKey { get; private set; }
        public string SiteId { get; private set; }
        public string SiteName { get; private set; }
        public string MachineId { get; private set; }
        public string HostName { get; private set; }
        /// <summary>
        /// PublicIP is kept as a string here too, with no parsing.
        /// </summary>
        public string PublicIP { get; private set; }
        /// <summary>
        /// Contains details about the WTS URL Action event (regarding blocking), including why it was blocked and which
        /// BCR rule it matched (if any).
        /// </summary>
        public FetchNotificationsResponseNotificationWtsUrlActionEventBlockDetails BlockDetails { get; private set; }
    }

    /// <summary>
    /// Contains details about the WTS URL Action event (regarding blocking), including why it was blocked and which BCR
    /// rule it matched (if any).
    /// </summary>
    public class FetchNotificationsResponseNotificationWtsUrlActionEventBlockDetails
    {
        /// <summary>
        /// What action did the agent take on this event?
        /// <list type="table">
        /// <listheader>
        /// <description>Values</description>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <description>"Allowed"</description>
        /// <description>The agent allowed this URL to be visited</description>
        /// </item>
        /// <item>
        /// <description>"Blocked"</description>
        /// <description>The agent blocked access to this URL per Web Shield configuration</description>
        /// </item>
        /// <item>
        /// <description>"Ignored"</description>
        /// <description>The agent observed this URL but, based on its logging configuration, did not report whether it was blocked, allowed, or monitored.</description>
        /// </item>
        /// <item>
        /// <description>"Monitored"</description>
        /// <description>The agent allowed this URL to be visited, but notified the service that it should have been blocked</description>
        /// </item>
        /// </list>
        /// </summary>
        public string ActionTaken { get; private set; }
        /// <summary>
        /// The specific URL that was blocked.
        /// </summary>
        public string BlockedUrl { get; private set; }
        /// <summary>
        /// The BlockReasonId value of the block.
        /// </summary>
        public int? BlockReasonId { get; private set; }
        /// <summary>
        /// The Name of BlockReasonId in this block.
        /// </summary>
        public string BlockReasonName { get; private set; }
        /// <summary>
        /// The BCRI (Business Continuity Rule ID) that matched this URL (if any).
        /// </summary>
        public int? BCRI { get; private set; }
    }
}
