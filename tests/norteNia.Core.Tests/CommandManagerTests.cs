/*
 * Tests the command managers' queue, which runs commands in order, undoes a failed batch newest
 * first, and uses rollback points to separate batches so an undo stops at the earlier batch. Each
 * fake command appends "do" or "undo" and its name to a shared list, so one list assertion checks
 * the whole order of calls. For the progress manager, the asynchronous rollbacks and runs signal a
 * ManualResetEvent from their callbacks. Each test waits on that event, for at most 30 seconds,
 * before making its next synchronous call. The last test checks that a before-action command fails
 * when its handler asks for a rollback.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using norteNia.Core.Config.Constants;
using norteNia.Core.Constants;
using Xunit;

namespace norteNia.Core.Tests
{
    public class CommandManagerTests
    {
        private class RecordingCommand : Command
        {
            private readonly string name;
            /// <summary>
            /// When true, Execute returns an Error whose description is the name followed by "
            /// failed", which the tests compare against the manager's result.
            /// </summary>
            private readonly bool fails;
            private readonly List<string> log;

            public RecordingCommand(string name, List<string> log, bool fails = false)
            {
                this.name = name;
                this.log = log;
                this.fails = fails;
            }

            public override CommandResultInfo Execute()
            {
                log.Add("do " + name);
                // A default CommandResultInfo counts as success, as the IsSuccess assertions on
                // passing batches show.
                return fails ? new CommandResultInfo(CommandResults.Error, name + " failed") : new CommandResultInfo();
            }

            public override void Undo()
            {
                log.Add("undo " + name);
            }
        }

        [Fact]
        public void ExecuteAll_StopsAtFailure_AndRollsBackTheBatchInReverse()
        {
            var log = new List<string>();
            var manager = new CommonCommandManager();
            manager.AddCommandToQueue(new RecordingCommand("a", log));
            manager.AddCommandToQueue(new RecordingCommand("b", log));
            manager.AddCommandToQueue(new RecordingCommand("c", log, fails: true));
            manager.AddCommandToQueue(new RecordingCommand("d", log));

            // Called with no argument, so a failure triggers rollback of the commands already run
            // in this batch.
            CommandResultInfo result = manager.ExecuteAllCommandsInQueue();

            Assert.False(result.IsSuccess);
            // The manager returns the failing command's own result, so its description passes
            // through unchanged.
            Assert.Equal("c failed", result.Description);
            // The failed command is not undone and the one after it never runs.
            Assert.Equal(new[] { "do a", "do b", "do c", "undo b", "undo a" }, log);
        }

        [Fact]
        public void ExecuteAll_WithoutRollback_KeepsExecutedCommands_AndEmptyQueueReportsError()
        {
            var log = new List<string>();
            var manager = new CommonCommandManager();
            manager.AddCommandToQueue(new RecordingCommand("a", log));
            manager.AddCommandToQueue(new RecordingCommand("b", log, fails: true));

            // Passing false turns off rollback: the log gains no undo entries and a stays
            // executed.
            Assert.False(manager.ExecuteAllCommandsInQueue(false).IsSuccess);
            Assert.Equal(new[] { "do a", "do b" }, log);

            // A manager with nothing queued returns an Error carrying the configured message
            // instead of throwing.
            var empty = new CommonCommandManager().ExecuteNextCommandInQueue();
            Assert.Equal(CommandResults.Error, empty.Result);
            Assert.Equal(Config<Messages>.Current.ThereAreNoCommandsToExecute, empty.Description);
        }

        [Fact]
        public void Rollback_OfALaterBatch_KeepsTheEarlierBatch_AndRunsNoCommandTwice()
        {
            var log = new List<string>();
            var manager = new CommonCommandManager();
            manager.AddCommandToQueue(new RecordingCommand("a", log));
            // A successful batch sets a rollback point, so the later failure undoes only b.
            Assert.True(manager.ExecuteAllCommandsInQueue().IsSuccess);
            manager.AddCommandToQueue(new RecordingCommand("b", log));
            manager.AddCommandToQueue(new RecordingCommand("c", log, fails: true));

            Assert.False(manager.ExecuteAllCommandsInQueue().IsSuccess);
            // This shows the queue position was moved back by the rollback.
            manager.ExecuteNextCommandInQueue();

            // After the rollback the next command is b again, not the already executed a.
            Assert.Equal(new[] { "do a", "do b", "do c", "undo b", "do b" }, log);
        }

        private class RecordingStep : ProgressCommand
        {
            private readonly string name;
            private readonly List<string> log;

            public RecordingStep(string name, List<string> log)
            {
                this.name = name;
                this.log = log;
            }

            /// <summary>
            /// Gives each step a name the progress manager can report; RecordingCommand has no such
            /// member.
            /// </summary>
            public override string CommandDescription { get { return name; } }
            public override CommandResultInfo Execute() { log.Add("do " + name); return new CommandResultInfo(); }
            public override void Undo() { log.Add("undo " + name); }
        }

        [Fact]
        public void ProgressManager_AfterTheLastCommand_IsCompleted()
        {
            var log = new List<string>();
            var manager = new ProgressCommandManager();
            manager.AddCommandToQueue(new RecordingStep("a", log));
            manager.AddCommandToQueue(new RecordingStep("b", log));

            Assert.True(manager.ExecuteAllCommandsInQueue().IsSuccess);
            // After two of two steps, progress reads 100.
            Assert.Equal(100, manager.CurrentProgress.Progress);
            Assert.Equal(TaskStatus.Completed, manager.CurrentProgress.Status);
        }

        [Fact]
        public void ProgressManager_AsyncRollbackTo_UndoesBackToThePoint_AsRollbackToDoes()
        {
            var log = new List<string>();
            var manager = new ProgressCommandManager();
            var a = new RecordingStep("a", log);
            manager.AddCommandToQueue(a);
            manager.AddCommandToQueue(new RecordingStep("b", log));
            manager.AddCommandToQueue(new RecordingStep("c", log));
            manager.ExecuteNextCommandInQueue();
            // a and b are now executed and c is still pending.
            manager.ExecuteNextCommandInQueue();

            var undone = new ManualResetEvent(false);
            // Rolling back to a keeps a itself executed and undoes only the commands after it,
            // here b.
            manager.AsyncRollbackTo(a, args => undone.Set());
            // The 30-second limit makes a callback that never fires fail the test instead of
            // hanging it.
            Assert.True(undone.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.True(manager.ExecuteAllCommandsInQueue().IsSuccess);

            // a stays executed, so the run goes on from b and no command runs twice.
            Assert.Equal(new[] { "do a", "do b", "undo b", "do b", "do c" }, log);
            // The three executed commands are a, b run a second time, and c.
            Assert.Equal(3, manager.ExecutedCommands);

            // A point that has not run is not met among the executed commands, so all of them are
            // undone and every command is left to run.
            log.Clear();
            manager = new ProgressCommandManager();
            manager.AddCommandToQueue(new RecordingStep("a", log));
            manager.AddCommandToQueue(new RecordingStep("b", log));
            var c = new RecordingStep("c", log);
            manager.AddCommandToQueue(c);
            manager.ExecuteNextCommandInQueue();

            // An undo that finds the pending command undoes nothing, so the count stays.
            manager.UndoPreviousCommand();
            // The log gains no undo entry from this call either, as the later log shows.
            Assert.Equal(1, manager.ExecutedCommands);

            undone.Reset();
            // c never ran, so the rollback passes every executed command, and a is undone as well.
            manager.AsyncRollbackTo(c, args => undone.Set());
            Assert.True(undone.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.True(manager.ExecuteAllCommandsInQueue().IsSuccess);
            Assert.Equal(new[] { "do a", "undo a", "do a", "do b", "do c" }, log);
            // After the full rerun, all three commands count as executed.
            Assert.Equal(3, manager.ExecutedCommands);
        }

        [Fact]
        public void ProgressManager_AsyncRollback_UndoesOnlyTheLastBatch()
        {
            var log = new List<string>();
            var manager = new ProgressCommandManager();
            manager.AddCommandToQueue(new RecordingStep("a", log));
            Assert.True(manager.ExecuteAllCommandsInQueue().IsSuccess);
            manager.AddCommandToQueue(new RecordingStep("b", log));
            manager.AddCommandToQueue(new RecordingStep("c", log));
            var executed = new ManualResetEvent(false);
            manager.AsyncExecuteAllCommandsInQueue((command, result, args) => executed.Set());
            // Waiting here keeps the rollback from starting before the batch has run.
            Assert.True(executed.WaitOne(TimeSpan.FromSeconds(30)));

            var undone = new ManualResetEvent(false);
            // With no point given, the rollback goes back to the last point, undoing c and then b
            // and leaving a executed.
            manager.AsyncRollback(args => undone.Set());
            Assert.True(undone.WaitOne(TimeSpan.FromSeconds(30)));
            manager.ExecuteNextCommandInQueue();

            // The first batch stays executed, the next command is b again, and the point is used up.
            Assert.Equal(new[] { "do a", "do b", "do c", "undo c", "undo b", "do b" }, log);
            // Only a and the rerun b count as executed.
            Assert.Equal(2, manager.ExecutedCommands);
            Assert.Single(manager.RollbackPoints);
        }

        [Fact]
        public void BeforeActionEvent_CancelledByHandler_FailsTheCommand()
        {
            var args = new norteNia.Core.EventArguments.CommandEventArgs<string>("order");
            // The handler sets RollBack only when the item is "order", which this one is, so
            // Execute reports failure.
            var command = new BeforeActionEventCommand<string>((sender, e) => e.RollBack = e.Item == "order", args);

            Assert.False(command.Execute().IsSuccess);
        }
    }
}
