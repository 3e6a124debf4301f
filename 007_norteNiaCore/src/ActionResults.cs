namespace norteNia.Core
{
    /// <summary>
    /// Outcome of a user action shown through <see cref="ActionResultDescriptor"/>.
    /// </summary>
    public enum ActionResults
    {
        Success,
        Error,
        Warning,
        Information
    }
}
