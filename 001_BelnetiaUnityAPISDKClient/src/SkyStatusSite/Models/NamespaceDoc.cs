namespace Belnetia.UnityAPI.SDK.Client.SkyStatusSite.Models
{
    /// <summary>
    /// Example model classes related to the client library for Unity REST API.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
