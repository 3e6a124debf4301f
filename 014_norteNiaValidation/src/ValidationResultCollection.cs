using System.Collections.Generic;
using norteNia.Core.Validation;

namespace norteNia.Validation
{
    /// <summary>
    /// Results of an object's validation, keyed by property name; setting a property again replaces
    /// its result.
    /// </summary>
    public class ValidationResultCollection : Dictionary<string, IValidationResult>, IValidationResultCollection
    {
        public void SetPropertyValidationResult(string propertyName, IValidationResult result)
        {
            this[propertyName] = result;
        }
    }
}
