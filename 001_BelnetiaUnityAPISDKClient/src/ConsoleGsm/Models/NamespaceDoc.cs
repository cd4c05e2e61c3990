using System.Runtime.CompilerServices;

using JetBrains.Annotations;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    [UsedImplicitly]
    [CompilerGenerated]
    // ReSharper disable once ClassNeverInstantiated.Local
    class NamespaceDoc { }
}
