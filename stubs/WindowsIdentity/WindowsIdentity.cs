// Stand-in for the Windows account (System.Security.Principal.WindowsIdentity and the
// SecurityIdentifier of its User), compiled into GarsaTec only when not building on Windows:
// there the framework's own classes throw PlatformNotSupportedException. It gives the calling
// process's user: Name as "HOST\user" and a SID "S-1-22-1-<uid>" (the form used for Unix users).
// Only the members TaskSchedulingService calls. Internal, so that it shadows the framework's
// classes inside GarsaTec alone.
using System.Runtime.InteropServices;

namespace System.Security.Principal
{
    internal class WindowsIdentity
    {
        [DllImport("libc")]
        private static extern uint getuid();

        private WindowsIdentity(string name, SecurityIdentifier user)
        {
            Name = name;
            User = user;
        }

        public string Name { get; private set; }

        public SecurityIdentifier User { get; private set; }

        public static WindowsIdentity GetCurrent()
        {
            return new WindowsIdentity(Environment.UserDomainName + "\\" + Environment.UserName, new SecurityIdentifier("S-1-22-1-" + getuid()));
        }
    }

    internal class SecurityIdentifier
    {
        public SecurityIdentifier(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
