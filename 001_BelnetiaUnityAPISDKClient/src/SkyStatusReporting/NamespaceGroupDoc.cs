namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting
{
    /// <summary>
    /// Example model classes for Unity REST API. The model classes allow you to easily consume the REST API from your own .NET application.
    /// </summary>
    internal class NamespaceGroupDoc
    {
    }
}
