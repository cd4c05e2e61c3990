/// <summary>
/// Provides types for accessing NotificationsSubscriptions related functionality of the UnityAPI
/// </summary>
namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions
{
    /// <summary>
    /// Documentation-only holder for the NotificationsSubscriptions namespace summary.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
