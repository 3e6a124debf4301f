using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using norteNia.Controls;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using Core.Web.Admin.Controls.Setup;

namespace Core.Web.Admin.Controls.Import
{
	/// <summary>
	/// Runs progress commands one after another in the background, as the setup's installation step
	/// does, and shows the running command's progress on each tick of its timer. The run is kept in
	/// session under TaskKey between the ticks; when it ends, the messages of the commands' results
	/// become the request's action result.
	/// </summary>
	public class TaskProgress : BaseControl
	{
		protected ProgressBar TaskProgressBar;
		protected System.Web.UI.Timer ProgressTimer;

		/// <summary>
		/// The commands of a run, the one that runs, and the results of those that have ended.
		/// </summary>
		private class Run
		{
			public readonly ProgressCommandManager Manager = new ProgressCommandManager();
			public readonly List<string> Messages = new List<string>();
			public ProgressCommand Current;
			public volatile CommandResultInfo Result;

			public void ExecuteNext()
			{
				Current = Manager.Commands.ElementAt(Messages.Count);
				Result = null;
				Manager.AsyncExecuteNextCommandInQueue((command, result, args) => Result = result);
			}
		}

		public string TaskKey { get; set; }

		public string Header { get; set; }

		protected string CurrentState { get; private set; }

		private Run CurrentRun
		{
			get { return Session[TaskKey] as Run; }
			set { Session[TaskKey] = value; }
		}

		/// <summary>
		/// A run already under way is left to end first.
		/// </summary>
		public void Start(params ProgressCommand[] commands)
		{
			if (CurrentRun != null)
			{
				return;
			}
			Run run = new Run();
			foreach (ProgressCommand command in commands)
			{
				run.Manager.AddCommandToQueue(command);
			}
			CurrentRun = run;
			run.ExecuteNext();
			TaskProgressBar.Value = 0;
			ProgressTimer.Enabled = true;
		}

		protected void ProgressTimerTick(object sender, EventArgs e)
		{
			Run run = CurrentRun;
			if (run == null)
			{
				ProgressTimer.Enabled = false;
				return;
			}

			CommandResultInfo result = run.Result;
			if (result != null)
			{
				run.Messages.Add(result.Description);
				// A failed command stays first in the queue, so the run ends with it.
				if (result.IsSuccess && run.Manager.IsCommandsToExecute)
				{
					run.ExecuteNext();
				}
				else
				{
					CurrentRun = null;
					ProgressTimer.Enabled = false;
					ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(
						result.IsSuccess ? ActionResults.Success : ActionResults.Error, string.Join("<br />", run.Messages.ToArray()));
				}
			}
			TaskProgressBar.Value = run.Current.CurrentProgress.Progress;
			CurrentState = run.Current.CurrentProgress.State;
		}

		/// <summary>
		/// A run started on an earlier visit goes on showing its progress.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ProgressTimer.Enabled = CurrentRun != null;
		}
	}
}
