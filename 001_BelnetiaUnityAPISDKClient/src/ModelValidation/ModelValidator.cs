using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.ModelValidation
{
    /// <summary>
    /// Checks a request model's DataAnnotations before the request is sent.
    /// </summary>
    internal static class ModelValidator
    {
        /// <summary>
        /// Validates every property of the model against its attributes; throws a
        /// ValidationException naming the failures when the model is invalid.
        /// </summary>
        public static void Validate(object model)
        {
            var results = new List<ValidationResult>();
            if (!Validator.TryValidateObject(model, new ValidationContext(model), results, validateAllProperties: true))
            {
                var messages = new List<string>();
                foreach (var result in results)
                {
                    messages.Add(result.ErrorMessage);
                }
                throw new ValidationException(model.GetType().Name + ": " + string.Join(" ", messages));
            }
        }
    }
}
