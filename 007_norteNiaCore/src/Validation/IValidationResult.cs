namespace norteNia.Core.Validation
{
    /// <summary>
    /// Outcome of validating one value; ErrorMessage explains a failure.
    /// </summary>
    public interface IValidationResult
    {
        bool IsValid { get; set; }

        string ErrorMessage { get; set; }
    }
}
