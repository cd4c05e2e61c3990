/*
 * Lets the test assembly see this assembly's internals, and declares an empty class.
 */
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Belnetia.UnityAPI.SDK.Tests",AllInternalsVisible = true)]

namespace Belnetia.UnityAPI.SDK.Client.ConsoleAccess
{
    internal class NamespaceDoc
    {
    }
}
