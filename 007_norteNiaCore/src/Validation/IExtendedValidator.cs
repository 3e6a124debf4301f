namespace norteNia.Core.Validation
{
    /// <summary>
    /// Validator of one property value, optionally looking at the object that owns it.
    /// </summary>
    public interface IExtendedValidator
    {
        string DisplayName { get; set; }

        bool NeedParsedObject { get; set; }

        IValidationResult Validate(object value, object objectToValidate);
    }
}
