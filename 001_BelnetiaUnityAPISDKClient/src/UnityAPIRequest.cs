using Belnetia.UnityAPI.SDK.ModelValidation;

namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// The base request that all request types inherit from.
    /// </summary>
    public class UnityAPIRequest
    {
        /// <summary>
        /// Validates the base request.
        /// </summary>
        public virtual void ValidateModel()
        {
            // Runs the attribute-based checks against the runtime type, so derived requests are
            // validated on their own properties.
            ModelValidator.Validate(this);
        }
    }
}
