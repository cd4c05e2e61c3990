/// <summary>
/// Provides types for accessing SkyStatusReporting related functionality of the UnityAPI
/// </summary>
namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    /// <summary>
    /// Placeholder type that carries the namespace summary above for documentation tools; it holds
    /// no code.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
