// Replacement for the vendored LitJson's IJsonWrapper, which the first commit does not hold: only the type
// that WrapperFactory names.
namespace ThirdParty.Json.LitJson
{
    /// <summary>
    /// A JSON value that a WrapperFactory creates.
    /// </summary>
    internal interface IJsonWrapper
    {
    }
}
