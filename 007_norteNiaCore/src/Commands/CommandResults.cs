namespace norteNia.Core.Commands
{
    /// <summary>
    /// Outcome of a command; the default value is Success.
    /// </summary>
    public enum CommandResults
    {
        Success,
        Error
    }
}
