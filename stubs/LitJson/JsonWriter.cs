// Replacement for the vendored LitJson's JsonWriter, which the first commit does not hold: only the type
// that ExporterFunc names.
namespace ThirdParty.Json.LitJson
{
    /// <summary>
    /// The writer an exporter writes one value to.
    /// </summary>
    internal class JsonWriter
    {
    }
}
