namespace norteNia.Core.Commands.Progress
{
    /// <summary>
    /// Called when an asynchronous execution ends; command is null when the whole queue was run.
    /// </summary>
    public delegate void CommandExecuteHandler(ProgressCommand command, CommandResultInfo result, params object[] args);
}
