using System;
using System.Collections.Generic;
using norteNia.Validation.Validators;

namespace norteNia.Validation
{
    /// <summary>
    /// Source of the validators of a type, keyed by property name, and of the property values they check.
    /// </summary>
    public interface IValidatorConfigurator
    {
        IPropertyProvider PropertyProvider { get; }

        Dictionary<string, Validator[]> GetValidators(Type type);
    }
}
