namespace norteNia.Core.Commands.Progress
{
    /// <summary>
    /// Called when an asynchronous rollback ends.
    /// </summary>
    public delegate void CommandUndoHandler(params object[] args);
}
