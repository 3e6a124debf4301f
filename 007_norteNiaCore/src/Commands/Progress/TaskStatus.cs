namespace norteNia.Core.Commands.Progress
{
    /// <summary>
    /// State of a progress task.
    /// </summary>
    public enum TaskStatus
    {
        NotStarted,
        InProgress,
        Completed,
        Canceled
    }
}
