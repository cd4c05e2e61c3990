/*
 * Returns three strings, GSMKeyCode, UserName and WebConsoleURL, each with a private setter so
 * callers can only read them.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetGsmConsoleUrlResponse : UnityAPIResponse
    {
        public string GSMKeyCode
        {
            get;
            private set;
        }

        public string UserName
        {
            get;
            private set;
        }

        public string WebConsoleURL
        {
            get;
            private set;
        }
    }
}
