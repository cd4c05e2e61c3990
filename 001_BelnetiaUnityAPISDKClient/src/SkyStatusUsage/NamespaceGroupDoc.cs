namespace Belnetia.UnityAPI.SDK.Client.SkyStatusUsage
{
    /// <summary>
    /// The SkyStatus Usage resource provides information on resource utilization metrics, such as license count and usage.
    /// </summary>
    class NamespaceGroupDoc
    {
    }
}
