/*
 * Request shape for a client authentication call: top-level identifier fields plus a nested IDATA
 * object carrying key code, operating system, client version, NEED and an integer VM.
 */
namespace GarsaTec.Client.SkyVersion.Models
{
    public class SkyAuthClientRequestModel
    {
        public string SV { get; set; }
        public string MID1 { get; set; }
        public string MID2 { get; set; }
        public string MID3 { get; set; }
        public string CLIENTHOST { get; set; }
        public string TRANS { get; set; }
        public IData IDATA { get; set; }
    }

    public class IData
    {
        public string KEYCODE { get; set; }
        public string OS { get; set; }
        public string CLIENTVERSION { get; set; }
        public string NEED { get; set; }
        public int VM { get; set; }
    }
}
