namespace norteNia.Core.Validation
{
    /// <summary>
    /// Validation results of an object, one per property.
    /// </summary>
    public interface IValidationResultCollection
    {
        void SetPropertyValidationResult(string propertyName, IValidationResult result);
    }
}
