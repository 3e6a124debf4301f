/*
 * Base for commands that report their own progress. CurrentProgress is created on first read as a
 * not-started entry at 0, with the command's description as its state. Every assignment raises
 * ProgressChanged with the new value. Reads and writes both take progressSyncRoot, so threads
 * share one instance.
 */
using System.Web;
using norteNia.Core.Config;
using norteNia.Core.EventArguments;

namespace norteNia.Core.Commands.Progress
{
    public abstract class ProgressCommand : Command
    {
        private TaskProgress currentProgress;

        public abstract string CommandDescription { get; }

        public virtual TaskProgress CurrentProgress
        {
            get
            {
                lock (progressSyncRoot)
                {
                    if (currentProgress == null)
                    {
                        currentProgress = new TaskProgress
                        {
                            Progress = 0,
                            State = CommandDescription,
                            Status = TaskStatus.NotStarted
                        };
                    }

                    return currentProgress;
                }
            }
            set
            {
                lock (progressSyncRoot)
                {
                    currentProgress = value;

                    // The event fires while progressSyncRoot is held, so a handler runs before any
                    // other thread can read or replace the progress.
                    FireProgessChanged();
                }
            }
        }

        public event System.EventHandler<EventArgs<TaskProgress>> ProgressChanged;

        protected virtual void FireProgessChanged()
        {
            // Copying the delegate first means a handler removed on another thread cannot leave a
            // null between the test and the call.
            System.EventHandler<EventArgs<TaskProgress>> handler = ProgressChanged;

            if (handler != null)
            {
                handler(this, new EventArgs<TaskProgress>(currentProgress));
            }
        }

        protected readonly object progressSyncRoot = new object();
    }
}
