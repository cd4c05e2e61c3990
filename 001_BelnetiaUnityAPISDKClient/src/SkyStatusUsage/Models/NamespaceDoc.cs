namespace Belnetia.UnityAPI.SDK.Client.SkyStatusUsage.Models
{
    /// <summary>
    /// Example model classes related to the client library for Unity REST API. The client library includes .NET model classes to represent REST resources.  Clients can easily download and explore the representations in Visual Studio with intellisense to guide your the location of data within the representation.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
