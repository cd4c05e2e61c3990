/*
 * Shared constant strings: an application log name and the user-agent product token.
 */
namespace Belnetia.UnityAPI.PowerShell
{
    public static class GlobalConstants
    {
        public const string AppLogName = "Belnetia.UnityAPI.PowerShell";
        public const string UserAgent = "UnityAPIPowerShellCmdletNetStandard";
    }
}
