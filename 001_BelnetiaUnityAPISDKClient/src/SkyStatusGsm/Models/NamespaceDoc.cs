/// <summary>
/// Provides types for accessing SkyStatusGsm related functionality of the UnityAPI
/// </summary>
namespace Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models
{
    /// <summary>
    /// Documentation-only holder for the Models namespace summary.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
