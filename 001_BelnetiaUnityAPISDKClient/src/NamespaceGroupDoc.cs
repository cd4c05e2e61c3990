namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// <p>Provides programmatic access to the API endpoints, including methods for SKU, order, and
    /// billing management, reseller console account management, and more.</p>
    /// </summary>
    internal class NamespaceGroupDoc { }
}
