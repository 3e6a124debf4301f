/*
 * Runs a queue of ProgressCommands, optionally on background threads, and reports progress for the
 * whole queue. CommandsInQueue counts added commands. ExecutedCommands rises with each successful
 * run and falls with each real undo. Each change to either counter recomputes CurrentProgress and
 * raises ProgressChanged. Each Async method starts one thread and passes the caller's culture,
 * application context and HttpContext to it, then reports through a callback. The workers hold
 * syncRoot throughout, so only one run or rollback works on the queue at a time, while Canceled
 * lets another thread stop a run between commands.
 */
using System.Collections.Generic;
using norteNia.Core.Config.Constants;
using norteNia.Core.EventArguments;
using norteNia.Core.Constants;
using System.Threading;
using System.Web;
using norteNia.Core.Logging;
using norteNia.Core.Config;

namespace norteNia.Core.Commands.Progress
{
    public class ProgressCommandManager : CommandManager<ProgressCommand>
    {
        public const string Completed = "Completed";

        /// <summary>
        /// Guards the cursor and every execute and undo path. A worker holds it for its whole run,
        /// and because Monitor is re-entrant the nested calls can take it again.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Canceled has its own lock, so a caller can request a cancel while a worker holds
        /// syncRoot.
        /// </summary>
        private readonly object cancelSyncRoot = new object();

        /// <summary>
        /// The constructor assigns the fields rather than the properties, so no percentage is
        /// computed while CommandsInQueue is still zero.
        /// </summary>
        public ProgressCommandManager()
        {
            canceled = false;
            executedCommands = 0;
            commandsInQueue = 0;
        }

        private TaskProgress currentProgress;

        public virtual TaskProgress CurrentProgress
        {
            get
            {
                // Created on first read. CalculateProgress reads it before raising the event, so
                // events from that path never carry null.
                if (currentProgress == null)
                {
                    currentProgress = new TaskProgress();
                }

                return currentProgress;
            }
            set
            {
                currentProgress = value;

                FireProgessChanged();
            }
        }

        public event System.EventHandler<EventArgs<TaskProgress>> ProgressChanged;

        public virtual string CompletedDescription
        {
            get { return Completed; }
        }

        public virtual string Description
        {
            get
            {
                var description = string.Empty;

                if (FirstCommandToExecute != null)
                {
                    description = FirstCommandToExecute.Value.CommandDescription;
                }

                // Once every queued command has succeeded, the completed text replaces the next
                // command's description (for example, 3 queued and 3 executed). With 0 queued the
                // text stays as above.
                if (CommandsInQueue > 0 && CommandsInQueue == this.ExecutedCommands)
                {
                    description = this.CompletedDescription;
                }

                return description;
            }
        }

        protected virtual int Progress
        {
            // Whole-number percentage with truncation: 2 of 3 executed gives 200 / 3 = 66.
            // CommandsInQueue must be non-zero whenever this is read.
            get { return this.ExecutedCommands * 100 / CommandsInQueue; }
        }

        private int commandsInQueue;

        /// <summary>
        /// This class only raises the count, by one per added command. Each set recomputes progress
        /// and raises ProgressChanged.
        /// </summary>
        public int CommandsInQueue
        {
            get { return commandsInQueue; }
            set
            {
                commandsInQueue = value;

                CalculateProgress();
            }
        }

        private int executedCommands;

        /// <summary>
        /// Rises by one per successful run and falls by one per actual undo, so it tracks the
        /// commands currently applied. Each set recomputes progress.
        /// </summary>
        public int ExecutedCommands
        {
            get { return executedCommands; }
            set
            {
                executedCommands = value;

                CalculateProgress();
            }
        }

        private bool canceled;

        /// <summary>
        /// Set from another thread to stop an AsyncExecuteAllCommandsInQueue run between commands.
        /// The worker clears it once it acts on it.
        /// </summary>
        public bool Canceled
        {
            get
            {
                lock (cancelSyncRoot)
                {
                    return this.canceled;
                }
            }
            set
            {
                lock (cancelSyncRoot)
                {
                    this.canceled = value;
                }
            }
        }

        /// <summary>
        /// Always marks InProgress; ExecuteNextCommandInQueue marks Completed once the last command
        /// has run.
        /// </summary>
        protected void CalculateProgress()
        {
            CurrentProgress.Status = TaskStatus.InProgress;
            CurrentProgress.Progress = this.Progress;
            CurrentProgress.State = this.Description;
            // The lines above change the TaskProgress in place rather than through the setter, so
            // the event has to be raised here.
            FireProgessChanged();
        }

        protected virtual void FireProgessChanged()
        {
            System.EventHandler<EventArgs<TaskProgress>> handler = ProgressChanged;

            if (handler != null)
            {
                handler(this, new EventArgs<TaskProgress>(currentProgress));
            }
        }

        protected override LinkedListNode<ProgressCommand> FirstCommandToExecute
        {
            get { return base.FirstCommandToExecute; }
            set
            {
                // Writes are serialized with the worker threads. The base class's own cursor moves
                // also pass through here, and re-entering syncRoot on the same thread does not
                // block.
                lock (syncRoot)
                {
                    base.FirstCommandToExecute = value;
                }
            }
        }

        public override void AddCommandToQueue(ProgressCommand command)
        {
            base.AddCommandToQueue(command);

            // Adding to a finished queue lowers the percentage and sets Status back to InProgress:
            // 3 of 3 done, then one more added, gives 300 / 4 = 75.
            CommandsInQueue = CommandsInQueue + 1;
        }

        public override CommandResultInfo ExecuteNextCommandInQueue()
        {
            lock (syncRoot)
            {
                CommandResultInfo result = base.ExecuteNextCommandInQueue();

                // Only a success is counted, because a failed command keeps the cursor. The setter
                // resets Status to InProgress, so Completed has to be set after it.
                if (result.IsSuccess)
                    this.ExecutedCommands = this.ExecutedCommands + 1;

                // Commands is never emptied by execution; the queue is done once no command is
                // left to execute.
                if (!IsCommandsToExecute)
                    this.CurrentProgress.Status = TaskStatus.Completed;

                return result;
            }
        }

        public override void UndoPreviousCommand()
        {
            lock (syncRoot)
            {
                // The base undoes only an executed command and does not say whether it did.
                bool wasExecuted = FirstCommandToExecute.Value.IsExecuted;

                base.UndoPreviousCommand();

                // Decrement only when something was actually undone. For example, 3 of 3 executed
                // with two undone leaves 1, which is a progress of 33.
                if (wasExecuted)
                    this.ExecutedCommands = this.ExecutedCommands - 1;
            }
        }

        public override void RollbackTo(ProgressCommand rollbackPoint)
        {
            lock (syncRoot)
            {
                // The base walk calls UndoPreviousCommand virtually, so the override above keeps
                // ExecutedCommands in step during a synchronous rollback.
                base.RollbackTo(rollbackPoint);
            }
        }

        public override void Rollback()
        {
            lock (syncRoot)
            {
                // The base Rollback calls RollbackTo virtually and re-enters syncRoot through the
                // override.
                base.Rollback();
            }
        }

        /// <summary>
        /// Worker for AsyncExecuteNextCommandInQueue. It runs one command on its own thread while
        /// holding syncRoot.
        /// </summary>
        protected virtual void NextCommandInQueueExecution(object param)
        {
            lock (syncRoot)
            {
                var cp = param as CommandExecutingParams;

                if (cp != null)
                {
                    // Installs the application context and HttpContext captured on the calling
                    // thread. HttpContext.Current is assigned even when the captured value is
                    // null.
                    if (cp.Context != null)
                        IoC.IoC.Inject(cp.Context);

                    HttpContext.Current = cp.HttpContext;

                    ProgressCommand command = null;
                    // Read before running, because the cursor moves past the command on success.
                    // It stays null if another run emptied the queue meanwhile, and the base then
                    // returns its no-commands error.
                    if (FirstCommandToExecute != null)
                        command = FirstCommandToExecute.Value;
                    CommandResultInfo result;
                    try
                    {
                        result = ExecuteNextCommandInQueue();
                    }
                    catch (System.Exception ex)
                    {
                        // An exception from the command is logged and turned into a generic Error
                        // result, so the callback still runs. The base had not yet advanced the
                        // cursor or set IsExecuted.
                        Logger.LogException(ex);
                        result = new CommandResultInfo(CommandResults.Error, Config<Constants.Messages>.Current.OneOrMoreErrors);
                    }

                    if (cp.CompleteHandler != null)
                    {
                        // The callback runs on the worker thread while syncRoot is still held.
                        cp.CompleteHandler(command, result, cp.Args);
                    }
                }
            }
        }

        public virtual void AsyncExecuteNextCommandInQueue(CommandExecuteHandler handler, params object[] args)
        {
            // When there is nothing to run, the callback receives a null command and an Error
            // result at once, on the calling thread.
            if (!IsCommandsToExecute)
            {
                if (handler != null)
                    handler(null, new CommandResultInfo(CommandResults.Error, Config<Constants.Messages>.Current.ThereAreNoCommandsToExecute), args);
            }
            else
            {
                // One new thread per call. Copying CurrentCulture keeps parsing and formatting on
                // the worker the same as on the caller.
                var thread = new Thread(NextCommandInQueueExecution) {CurrentCulture = Thread.CurrentThread.CurrentCulture};
                // The contexts are read here, on the calling thread, and installed by the worker.
                thread.Start(new CommandExecutingParams
                                 {
                                     CompleteHandler = handler,
                                     Context = GetContext(),
                                     HttpContext = HttpContext.Current,
                                     Args = args
                                 });
            }
        }

        /// <summary>
        /// Worker for AsyncExecuteAllCommandsInQueue, holding syncRoot for the whole run.
        /// </summary>
        protected virtual void NextCommandInQueueExecutedHandler(object param)
        {
            lock (syncRoot)
            {
                var cp = param as CommandExecutingParams;

                if (cp != null)
                {
                    if (cp.Context != null)
                        IoC.IoC.Inject(cp.Context);

                    HttpContext.Current = cp.HttpContext;

                    CommandResultInfo result = null;

                    // result starts as null so the first pass always runs. After that the loop
                    // stops when the queue is done, when a cancel is seen between commands, or
                    // when a command fails.
                    while (IsCommandsToExecute && !Canceled && (result == null || result.IsSuccess))
                    {
                        try
                        {
                            result = ExecuteNextCommandInQueue();
                        }catch(System.Exception ex)
                        {
                            Logger.LogException(ex);
                            result = new CommandResultInfo(CommandResults.Error, Config<Constants.Messages>.Current.OneOrMoreErrors);
                        }

                        // On failure, a rollback happens only if AutoRollback was requested. With
                        // a callback, the method reports and returns. Without one, the loop ends
                        // on the failed result and the code below runs.
                        if (CommandResults.Error.Equals(result.Result))
                        {
                            if (cp.AutoRollback)
                                Rollback();

                            if (cp.CompleteHandler != null)
                            {
                                cp.CompleteHandler(null, result, cp.Args);
                                return;
                            }
                        }
                    }

                    // A cancel takes effect even if it arrives during the last command, and
                    // whatever AutoRollback says. The flag is cleared for the next run, then the
                    // latest rollback point is popped and the commands after it are undone.
                    if (Canceled)
                    {
                        Canceled = false;
                        Rollback();
                        if (cp.CompleteHandler != null)
                        {
                            cp.CompleteHandler(null, new CommandResultInfo(CommandResults.Error, Config<Constants.Messages>.Current.CanceledMessage), cp.Args);
                        }    
                    }
                    else if (cp.CompleteHandler != null)
                    {
                        // This worker always passes a null command to the completion callback.
                        cp.CompleteHandler(null, new CommandResultInfo(CommandResults.Success), cp.Args);
                    }

                }
            }
        }

        public virtual void AsyncExecuteAllCommandsInQueue(CommandExecuteHandler completeHandler, bool autoRollBack,
                                                           params object[] args)
        {
            if (!IsCommandsToExecute)
            {
                if (completeHandler != null)
                    completeHandler(null, new CommandResultInfo(CommandResults.Error, Config<Constants.Messages>.Current.ThereAreNoCommandsToExecute), args);
            }
            else
            {
                // Pushed on the calling thread before the worker starts, so a later Rollback
                // undoes this run. It is null when the run starts at the head.
                RollbackPoints.Push(FirstCommandToExecute.Previous);

                var thread = new Thread(NextCommandInQueueExecutedHandler) { CurrentCulture = Thread.CurrentThread.CurrentCulture };
                thread.Start(new CommandExecutingParams
                                 {
                                     CompleteHandler = completeHandler,
                                     AutoRollback = autoRollBack,
                                     Context = GetContext(),
                                     HttpContext = HttpContext.Current,
                                     Args = args
                                 });
            }
        }

        public virtual void AsyncExecuteAllCommandsInQueue(CommandExecuteHandler completeHandler)
        {
            // Defaults to rolling back on failure and passes no extra arguments.
            AsyncExecuteAllCommandsInQueue(completeHandler, true);
        }

        /// <summary>
        /// Undoes back to the rollback point. Afterwards the cursor is the command after the point,
        /// or the first command when the point was not found.
        /// </summary>
        protected virtual void RollbackToHandler(object param)
        {
            lock (syncRoot)
            {
                var up = param as CommandUndoingParams;

                if (up != null)
                {
                    if (up.Context != null)
                        IoC.IoC.Inject(up.Context);

                    HttpContext.Current = up.HttpContext;

                    // AsyncRollbackTo has already stepped the cursor back to the last command that
                    // ran before starting this thread, so the walk begins there.
                    while (FirstCommandToExecute != null && !FirstCommandToExecute.Value.Equals(up.RollbackPoint))
                    {
                        UndoPreviousCommand();
                        FirstCommandToExecute = FirstCommandToExecute.Previous;
                    }

                    // Walking past the head means everything was undone; otherwise the command
                    // after the point is the next to run.
                    if (FirstCommandToExecute == null)
                        FirstCommandToExecute = Commands.First;
                    else
                        FirstCommandToExecute = FirstCommandToExecute.Next;

                    // The callback receives only the arguments and runs on the worker thread while
                    // syncRoot is held.
                    if (up.UndoHandler != null)
                        up.UndoHandler(up.Args);
                }
            }
        }

        /// <summary>
        /// Starts from the last command that ran, as RollbackTo does.
        /// </summary>
        public virtual void AsyncRollbackTo(ProgressCommand rollbackPoint, CommandUndoHandler completeHandler,
                                            params object[] args)
        {
            lock (syncRoot)
            {
                // An empty list has nothing to undo, so the callback runs at once on the calling
                // thread.
                if (Commands.Last == null)
                {
                    if (completeHandler != null)
                        completeHandler(args);
                }
                else
                {
                    // The cursor is stepped back here, under syncRoot on the calling thread. It
                    // moves to the last command that ran, or to the tail when all have run, and
                    // the worker continues from there.
                    if (FirstCommandToExecute != null)
                        FirstCommandToExecute = FirstCommandToExecute.Previous;
                    else
                        FirstCommandToExecute = Commands.Last;

                    var thread = new Thread(RollbackToHandler) { CurrentCulture = Thread.CurrentThread.CurrentCulture };
                    thread.Start(new CommandUndoingParams
                                     {
                                         UndoHandler = completeHandler,
                                         RollbackPoint = rollbackPoint,
                                         Context = GetContext(),
                                         HttpContext = HttpContext.Current,
                                         Args = args
                                     });
                }
            }
        }

        /// <summary>
        /// Worker for AsyncRollback. It undoes back to the rollback point, or to the head when the
        /// point is null.
        /// </summary>
        protected virtual void RollbackHandler(object param)
        {
            lock (syncRoot)
            {
                var up = param as CommandUndoingParams;

                if (up != null)
                {
                    if (up.Context != null)
                        IoC.IoC.Inject(up.Context);

                    HttpContext.Current = up.HttpContext;

                    // Same walk as RollbackToHandler, starting from the cursor that AsyncRollback
                    // has already stepped back.
                    while (FirstCommandToExecute != null && !FirstCommandToExecute.Value.Equals(up.RollbackPoint))
                    {
                        UndoPreviousCommand();
                        FirstCommandToExecute = FirstCommandToExecute.Previous;
                    }

                    if (FirstCommandToExecute == null)
                        FirstCommandToExecute = Commands.First;
                    else
                        FirstCommandToExecute = FirstCommandToExecute.Next;

                    if (up.UndoHandler != null)
                        up.UndoHandler(up.Args);
                }
            }
        }

        /// <summary>
        /// Pops the last rollback point and undoes the commands run since it, as Rollback does.
        /// </summary>
        public virtual void AsyncRollback(CommandUndoHandler completeHandler, params object[] args)
        {
            lock (syncRoot)
            {
                // With no rollback point, the cursor is left alone and the callback runs at once
                // on the calling thread.
                if (RollbackPoints.Count == 0)
                {
                    if (completeHandler != null)
                        completeHandler(args);
                }
                else
                {
                    if (FirstCommandToExecute != null)
                        FirstCommandToExecute = FirstCommandToExecute.Previous;
                    else
                        FirstCommandToExecute = Commands.Last;

                    // The point is popped on the calling thread. A null node, from a run that
                    // began at the head, becomes a null point for the worker.
                    var node = RollbackPoints.Pop();
                    var thread = new Thread(RollbackHandler){CurrentCulture = Thread.CurrentThread.CurrentCulture};
                    thread.Start(new CommandUndoingParams
                                     {
                                         UndoHandler = completeHandler,
                                         RollbackPoint = node != null ? node.Value : null,
                                         Context = GetContext(),
                                         HttpContext = HttpContext.Current,
                                         Args = args
                                     });
                }
            }
        }

        /// <summary>
        /// Returns null when the container cannot resolve a context. Only a warning is logged, and
        /// the workers then skip Inject.
        /// </summary>
        private IApplicationContext GetContext()
        {
            IApplicationContext context = null;

            try
            {
                context = IoC.IoC.Resolve<IApplicationContext>();
            }
            catch (System.Exception ex)
            {
                Logger.LogFormat(log4net.Core.Level.Warn,
                                 "Could not retrive current application context (\"{0}\").",
                                 ex.Message);
            }
            return context;
        }
    }

    /// <summary>
    /// Progress snapshot shared by commands and the manager: Progress holds the integer percentage,
    /// State a description and Status the stage.
    /// </summary>
    public class TaskProgress
    {
        public int Progress { get; set; }

        public string State { get; set; }

        public TaskStatus Status { get; set; }
    }
}
