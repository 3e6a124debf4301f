/*
 * Keeps every queued command in a linked list with a cursor on the next one to run, so commands
 * before the cursor have run and can be undone in reverse. Executing advances the cursor only on
 * success. ExecuteAllCommandsInQueue first pushes the node before its first command as a rollback
 * point. Rollback pops such a point and undoes the commands after it, newest first.
 */
using System.Collections.Generic;
using norteNia.Core.Config.Constants;

namespace norteNia.Core.Commands
{
    public class CommandManager<T> where T: ICommand
    {
        /// <summary>
        /// Commands stay in the list after running; only the cursor moves.
        /// </summary>
        private readonly LinkedList<T> commands = new LinkedList<T>();
        private readonly Stack<LinkedListNode<T>> rollbackPoints = new Stack<LinkedListNode<T>>();

        /// <summary>
        /// The next command to run. It is null when the list is empty or every command has run.
        /// </summary>
        protected virtual LinkedListNode<T> FirstCommandToExecute { get; set; }

        public virtual LinkedList<T> Commands
        {
            get { return commands; }
        }

        public virtual Stack<LinkedListNode<T>> RollbackPoints
        {
            get { return rollbackPoints; }
        }

        public virtual bool IsCommandsToExecute
        {
            get { return FirstCommandToExecute != null; }
        }

        public virtual void AddCommandToQueue(T command)
        {
            Commands.AddLast(command);

            // Only an add to an empty or fully run queue sets the cursor. Otherwise the new
            // command waits behind it.
            if (FirstCommandToExecute == null)
                FirstCommandToExecute = Commands.Last;
        }

        public virtual CommandResultInfo ExecuteNextCommandInQueue()
        {
            if (FirstCommandToExecute == null)
                return new CommandResultInfo(CommandResults.Error, Config<Constants.Messages>.Current.ThereAreNoCommandsToExecute);

            var result = FirstCommandToExecute.Value.Execute();

            if (CommandResults.Error.Equals(result.Result))
            {
                // The cursor is not advanced, so the next call retries the same command.
                T failedCommand = FirstCommandToExecute.Value;
                failedCommand.IsExecuted = false;
                return result;
            }

            T executedCommand = FirstCommandToExecute.Value;
            executedCommand.IsExecuted = true;
            FirstCommandToExecute = FirstCommandToExecute.Next;

            return result;
        }

        public virtual CommandResultInfo ExecuteAllCommandsInQueue(bool autoRollBack)
        {
            if (FirstCommandToExecute == null)
                return new CommandResultInfo(CommandResults.Error, Config<Constants.Messages>.Current.ThereAreNoCommandsToExecute);

            var messages = string.Empty;

            // This is null when the run starts at the head, and Rollback then passes default(T) as
            // the point.
            RollbackPoints.Push(FirstCommandToExecute.Previous);
            
            while (IsCommandsToExecute)
            {
                CommandResultInfo result = ExecuteNextCommandInQueue();

                if (CommandResults.Error.Equals(result.Result))
                {
                    // Without autoRollBack the point stays on the stack and the cursor stays on
                    // the failed command.
                    if (autoRollBack)
                        Rollback();
                    return result;
                }
            }

            return new CommandResultInfo(CommandResults.Success, messages);
        }

        public virtual CommandResultInfo ExecuteAllCommandsInQueue()
        {
            return ExecuteAllCommandsInQueue(true);
        }

        public virtual void UndoPreviousCommand()
        {
            // Works on the cursor node, which must not be null. RollbackTo steps the cursor back
            // onto the command to undo before calling this.
            if (FirstCommandToExecute.Value.IsExecuted)
            {
                FirstCommandToExecute.Value.Undo();
                T undoneCommand = FirstCommandToExecute.Value;
                undoneCommand.IsExecuted = false;
            }
        }

        /// <summary>
        /// Undoes commands backward from the last run one until the node whose value equals
        /// rollbackPoint. That node is left executed and the node after it becomes the cursor.
        /// </summary>
        public virtual void RollbackTo(T rollbackPoint)
        {
            if (Commands.Last != null)
            {
                // Step back onto the last command that ran, or onto the tail when all have run.
                if (FirstCommandToExecute != null)
                    FirstCommandToExecute = FirstCommandToExecute.Previous;
                else
                    FirstCommandToExecute = Commands.Last;

                // Example: A, B and C have all run and the point is A. C and B are undone, the
                // walk stops on A, and the cursor ends on B. The first match going backward wins,
                // so a command queued twice matches at its later place.
                while (FirstCommandToExecute != null && !FirstCommandToExecute.Value.Equals(rollbackPoint))
                {
                    UndoPreviousCommand();
                    FirstCommandToExecute = FirstCommandToExecute.Previous;
                }

                // Walking past the head means no node matched, so the cursor returns to the first
                // command.
                if (FirstCommandToExecute == null)
                    FirstCommandToExecute = Commands.First;
                else
                    FirstCommandToExecute = FirstCommandToExecute.Next;
            }
        }

        public virtual void Rollback()
        {
            if (RollbackPoints.Count > 0)
            {
                var rollbackPoint = default(T);

                var node = RollbackPoints.Pop();

                // A null node, pushed for a run that began at the head, leaves the point at
                // default(T).
                if (node != null)
                    rollbackPoint = node.Value;

                RollbackTo(rollbackPoint);
            }
        }
    }
}
