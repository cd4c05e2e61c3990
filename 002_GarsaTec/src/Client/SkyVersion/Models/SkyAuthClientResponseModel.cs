/*
 * Response shape for that authentication call, carrying only the token held under IDATA.
 */
namespace GarsaTec.Client.SkyVersion.Models
{
    public class SkyAuthClientResponseModel
    {
        public IData_R IDATA { get; set; }
    }

    public class IData_R
    {
        public string TOKEN { get; set; }
    }
}
