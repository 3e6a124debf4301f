namespace norteNia.Core.Commands
{
    /// <summary>
    /// Unit of work that command managers execute and undo.
    /// </summary>
    public interface ICommand
    {
        bool IsExecuted { get; set; }

        CommandResultInfo Execute();

        void Undo();
    }
}
