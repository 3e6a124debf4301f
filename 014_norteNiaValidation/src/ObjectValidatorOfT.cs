namespace norteNia.Validation
{
    /// <summary>
    /// Validator of the objects of type T.
    /// </summary>
    public class ObjectValidator<T> : ObjectValidator
    {
        public ObjectValidator(IValidatorConfigurator configurator)
            : base(typeof(T), configurator)
        {
        }
    }
}
