using System;
using System.Collections.Generic;
using norteNia.Core.Commands;
using System.Threading;
using System.Web;
using norteNia.Core.Commands.Progress;

namespace Core.Web.Objects
{
    /// <summary>
    /// Provides functionality to manage tasks.
    /// </summary>
    public class TaskManager
    {
        #region Singleton
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <value>The singleton instance.</value>
        public static TaskManager Instance
        {
            // One instance per session, so tasks are visible only to the visitor who started them.
            // Needs HttpContext.Current with a session, so it cannot be read from the worker
            // threads.
            get
            {
                var instance = HttpContext.Current.Session[norteNia.Core.Config.Constants.Config<Core.Web.Constants.SessionKeys>.Current.TaskManager] as TaskManager;
                if (instance == null)
                {
                    instance = new TaskManager();
                    HttpContext.Current.Session[norteNia.Core.Config.Constants.Config<Core.Web.Constants.SessionKeys>.Current.TaskManager] = instance;
                }
                return instance;
            }
        }
        #endregion

        //the tasks.
        private readonly Dictionary<string, ProgressCommand> tasks = new Dictionary<string, ProgressCommand>();
        //execute the tasks in threads
        private readonly Dictionary<string, Thread> threads = new Dictionary<string, Thread>();
        //the results of the task.
        private readonly Dictionary<string, CommandResultInfo> results = new Dictionary<string, CommandResultInfo>();

        /// <summary>
        /// Gets the results.
        /// </summary>
        /// <value>The results.</value>
        public Dictionary<string, CommandResultInfo> Results
        {
            // The lock covers only fetching the reference; callers reading or writing the
            // dictionary must lock SyncRoot themselves.
            get
            {
                lock (SyncRoot)
                {
                    return results;
                }
            }
        }

        /// <summary>
        /// The sync root object for sync
        /// </summary>
        public readonly object SyncRoot = new object();

        /// <summary>
        /// Determines whether the task manager contains task with <paramref name="key"/> specified.
        /// </summary>
        /// <param name="key">The key of the task.</param>
        /// <returns>
        /// 	<c>true</c> if the task manager contains matching key; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsTask(string key)
        {
            lock (SyncRoot)
            {
                return tasks.ContainsKey(key);
            }
        }

        /// <summary>
        /// Adds the task.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>Task key</returns>
        public string AddTask(ProgressCommand command)
        {
            lock (SyncRoot)
            {
                // A new GUID per call, so keys never collide and the same command can be added
                // more than once.
                var key = Guid.NewGuid().ToString();
                tasks[key] = command;
                return key;
            }
        }

        /// <summary>
        /// Adds the task.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="start">if set to <c>true</c> [start].</param>
        /// <returns>Task key</returns>
        public string AddTask(ProgressCommand command, bool start)
        {
            lock (SyncRoot)
            {
                var key = Guid.NewGuid().ToString();
                tasks[key] = command;
                if(start)
                {
                    // Called under the lock; the lock is re-entrant on this thread, so StartTask
                    // locks again without deadlock.
                    StartTask(key);    
                }
                return key;
            }
        }

        /// <summary>
        /// Removes the task.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public bool RemoveTask(string key)
        {
            // Drops the thread entry without stopping it; a running task still writes its result
            // to Results.
            lock (SyncRoot)
            {
                if (!tasks.ContainsKey(key))
                {
                    return false;
                }
                tasks.Remove(key);
                threads.Remove(key);
                return true;
            }
        }

        /// <summary>
        /// Starts the task.
        /// </summary>
        /// <param name="key">The key.</param>
        public void StartTask(string key)
        {
            lock (SyncRoot)
            {
                if (!tasks.ContainsKey(key))
                {
                    throw new KeyNotFoundException(String.Format("Could not find taks with key \"{0}\"", key));
                }
                // The thread gets the key, not the command, and looks the command up itself.
                // Starting the same key twice runs it twice and keeps only the last thread.
                var thread = new Thread(TaskExecute);
                thread.Start(key);
                threads[key] = thread;
            }
        }

        /// <summary>
        /// Stops the task.
        /// </summary>
        /// <param name="key">The key.</param>
        public void StopTask(string key)
        {
            lock (SyncRoot)
            {
                // Throws for a task that was never started or was already stopped.
                if (!tasks.ContainsKey(key) || !threads.ContainsKey(key))
                {
                    throw new KeyNotFoundException(String.Format("Could not find taks with key \"{0}\"", key));
                }
                var thread = threads[key];
                // A thread that is still alive (running, sleeping or waiting) is aborted; one that
                // has already finished is just dropped.
                if (thread.IsAlive)
                {
                    thread.Abort();

                }
                threads.Remove(key);
                // Status is set to Canceled even if the task had already finished.
                tasks[key].CurrentProgress.Status = TaskStatus.Canceled;
            }
        }

        /// <summary>
        /// Gets the progress.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public TaskProgress GetProgress(string key)
        {
            lock (SyncRoot)
            {
                if (!tasks.ContainsKey(key))
                {
                    throw new KeyNotFoundException(String.Format("Could not find taks with key \"{0}\"", key));
                }
                return tasks[key].CurrentProgress;
            }
        }

        /// <summary>
        /// Gets the <see cref="norteNia.Core.Commands.Progress.ProgressCommand"/> with the specified key.
        /// </summary>
        /// <value></value>
        public ProgressCommand this[string key]
        {
            // Not locked and throws KeyNotFoundException for an unknown key.
            get { return tasks[key]; }
        }

        /// <summary>
        /// Runs on the worker thread. The command runs outside the lock so progress can be read
        /// meanwhile.
        /// </summary>
        private void TaskExecute(object data)
        {
            ProgressCommand command = null;
            var key = data as string;
            lock (SyncRoot)
            {
                if (!string.IsNullOrEmpty(key) && tasks.ContainsKey(key))
                {
                    command = tasks[key];
                }
            }
            if (command != null)
            {
                // The result is written under the lock.
                var result = command.Execute();
                lock (SyncRoot)
                {
                    results[key] = result;
                }
            }
        }                
    }
}
