namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    // This class exists solely to provide documentation where it otherwise wouldn't exist.
    // https://github.com/dotnet/roslyn/issues/38952
    class NamespaceDoc { }
}
