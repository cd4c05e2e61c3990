/// <summary>
/// Provides the client for accessing SkyStatusGsm related functionality of the UnityAPI
/// </summary>
namespace Belnetia.UnityAPI.SDK.Client.SkyStatusGsm
{
    /// <summary>
    /// Documentation-only holder for the client namespace summary.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
