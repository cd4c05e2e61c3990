namespace Belnetia.UnityAPI.SDK.Client.SkyStatusSite
{
    /// <summary>
    /// Example client library for Unity REST API. The client library allows you to easily consume the REST API from your own .NET application.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
