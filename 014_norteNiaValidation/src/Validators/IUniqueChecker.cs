namespace norteNia.Validation.Validators
{
    /// <summary>
    ///     Tells whether no other stored object has the value of the property.
    /// </summary>
    public interface IUniqueChecker
    {
        bool IsUnique(object objectToValidate, object value, string propertyName);
    }
}
