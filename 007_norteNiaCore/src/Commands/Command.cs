/*
 * Base for queueable commands. CommandManager sets IsExecuted after each Execute or Undo.
 */
namespace norteNia.Core.Commands
{
    public abstract class Command : ICommand
    {
        public bool IsExecuted { get; set; }

        public abstract CommandResultInfo Execute();

        public abstract void Undo();
    }
}
