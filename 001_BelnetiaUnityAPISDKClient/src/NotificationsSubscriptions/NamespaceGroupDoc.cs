/// <summary>
/// Provides the main interface for over-the-internet accessing the UnityAPI
/// </summary>
/// <remarks>
/// There are typically two ways to access this namespace.
/// First you can utilize the UnityAPIClient and get access to the individual sub-clients which encapsulate each provided service
/// otherwise you can access individual services directly through the service sub-namespace.
/// </remarks>
namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions
{
    /// <summary>
    /// Documentation-only holder for the namespace group remarks above; it has no members.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal class NamespaceGroupDoc
    {
    }
}
