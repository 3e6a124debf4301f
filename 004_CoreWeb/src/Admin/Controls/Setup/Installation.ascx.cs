/*
 * Installation step that creates and fills the database by running a queue of commands in the
 * background across several requests. The ProgressCommandManager and the AsyncCommandResultHandler
 * live in Session, so each post-back finds the same running queue and its last result. On each
 * load, a visible step builds the queue if none exists. It starts execution once, using the
 * timer's state as the "started" flag, and later timer post-backs only poll progress into the bar
 * and the state text. When the queue is drained without error, polling stops and both buttons are
 * enabled. A failure stops polling and allows going back only. Going back rolls back a finished
 * run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using norteNia;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using log4net.Core;
using Core.Web.Constants.UI;
using Core.Web.Objects.Setup;

namespace Core.Web.Admin.Controls.Setup
{
	using Constants = norteNia.Core.Config.Constants;

	public class Installation : SetupStepControl
	{
		/// <summary>
		/// Static, so it serializes reading and replacing the session handler across all requests,
		/// not just within one control instance.
		/// </summary>
		private static readonly object syncRoot = new object();
		private string currentState = string.Empty;
		private AsyncCommandResultHandler executionHandler;
		private ProgressCommandManager commandManager;

		#region Child Controls

		protected PageElements.ValidationSummary	Errors;
		protected PageElements.ActionResultView		CustomActionResult;

		protected ProgressBar						SetupProgressBar;

		protected PageElements.SpanButton			Previous;
		protected PageElements.SpanButton			Next;

		protected System.Web.UI.Timer				progressTimer;

		#endregion

		protected string CurrentState
		{
			get 
			{ 
				return currentState; 
			}

			set 
			{ 
				currentState = value; 
			}
		}

        /// <summary>
        /// Reads the session on first access per request. Setting null also clears the session
        /// entry, so the next load builds a fresh queue.
        /// </summary>
        private ProgressCommandManager CommandManager
		{
			get 
			{
				if (commandManager == null)
				{
                    commandManager = Session[Constants.Config<Core.Web.Constants.SessionKeys>.Current.CurrentProgressManagerKey] as ProgressCommandManager;
				}
				return (commandManager); 
			}

			set
			{
				commandManager = value;
				Session[Constants.Config<Core.Web.Constants.SessionKeys>.Current.CurrentProgressManagerKey] = value;
			}
		}

        /// <summary>
        /// Creates and stores a new handler when the session has none; the nested set takes
        /// syncRoot again on the same thread, which lock permits.
        /// </summary>
        public AsyncCommandResultHandler ExecutionHandler
        {
            get
            {
                lock (syncRoot)
                {
                    if (executionHandler == null)
                    {
                        executionHandler = Session[Constants.Config<Core.Web.Constants.SessionKeys>.Current.LastExecutionResultKey] as AsyncCommandResultHandler;
                    }
                    if (executionHandler == null)
                    {
                        ExecutionHandler = new AsyncCommandResultHandler();
                    }
                    return (executionHandler);
                }
            }

            set
            {
                lock (syncRoot)
                {
                    executionHandler = value;
                    Session[Constants.Config<Core.Web.Constants.SessionKeys>.Current.LastExecutionResultKey] = value;
                }
            }
        }

		private CommandResultInfo LastExecutionResult
		{
			get { return (ExecutionHandler.ExecutionResult); }
			set { ExecutionHandler.ExecutionResult = value; }
		}

		/// <summary>
		/// A null result means no run has finished or the result was reset, and it counts as
		/// success so a run may start.
		/// </summary>
		private bool IsLastExecutionSuccessOrNull
		{
			get { return (LastExecutionResult == null || LastExecutionResult.IsSuccess); }
		}

		public override string Title
        {
			get
			{
				return Constants.Config<Core.Web.Constants.UI.UI>.Current.InstallationStepTitle;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

            AddHandler(Constants.Config<Core.Web.Constants.Actions>.Current.NextStep, NextStepHandler);
            AddHandler(Constants.Config<Core.Web.Constants.Actions>.Current.PreviousStep, PreviousStepHandler);

            Next.Action = GetPostBackEventReference(Constants.Config<Core.Web.Constants.Actions>.Current.NextStep);
            Previous.Action = GetPostBackEventReference(Constants.Config<Core.Web.Constants.Actions>.Current.PreviousStep);

			CustomActionResult.ActionResultSource = ApplicationInstance.RequestActionResult;
		}

		/// <summary>
		/// An invisible step does nothing. If the queue cannot be built, the manager is cleared so
		/// the next load tries again.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{	
			base.OnLoad(e);

			if (Visible)
			{
				bool isManagerInitialized = true;
				if (CommandManager == null)
				{
					isManagerInitialized = InitializeCommandManager();
				}

				if (isManagerInitialized)
				{
					if (CommandManager.IsCommandsToExecute)
					{
						ProcessNotEmptyCommandManager();
					}
					else
					{
						ProcessEmptyCommandManager();
					}
				}
				else
				{
					CommandManager = null;
				}
			}
		}

		private void NextStepHandler(Dictionary<string, string> actionArgs)
		{
			FireNextStepEvent();
		}

		private void PreviousStepHandler(Dictionary<string, string> actionArgs)
		{
			// Only a drained queue, meaning a finished run, is rolled back; a run still in
			// progress is left alone.
			if (CommandManager != null && !CommandManager.IsCommandsToExecute)
			{
				CommandManager.AsyncRollback(null);
			}
			Visible = false;
			// Clearing the result keeps an earlier failure from blocking a new run when the user
			// returns to this step.
			LastExecutionResult = null;
			FirePreviousStepEvent();
		}

		/// <summary>
		/// Each tick is a post-back, so OnLoad has already started or checked the run; the tick
		/// only refreshes the displayed progress.
		/// </summary>
		protected void ProgressTimerTick(object sender, EventArgs e)
		{
			UpdateProgress();
		}

		private void ProcessEmptyCommandManager()
		{
			if (IsLastExecutionSuccessOrNull)
			{
				progressTimer.Enabled = false;
				UpdateProgress();

				Previous.Enabled = true;
				Next.Enabled = true;
				ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Success, Constants.Config<Messages>.Current.InstallationSuccessMessage);
			}
		}

		private void ProcessNotEmptyCommandManager()
		{
			// Navigation is disabled while the commands run, on every tick, as the buttons keep
			// no state between post-backs; it is re-enabled when they finish or fail.
			Next.Enabled = false;
			Previous.Enabled = false;
			if (IsLastExecutionSuccessOrNull)
			{
				// The timer's Enabled state survives post-backs, so a disabled timer means the run
				// has not started yet and later ticks do not start it again.
				if (progressTimer.Enabled == false)
				{
					SetupProgressBar.Value = 0;
					progressTimer.Enabled = true;
					// The callback belongs to the session-held handler whose ExecutionResult later
					// requests read through LastExecutionResult.
					CommandManager.AsyncExecuteAllCommandsInQueue(ExecutionHandler.CommandExecutedHandler);
				}
			}
			else
			{
				// Commands remain but the last result failed: the page shows where it stopped,
				// stops polling and leaves only Previous usable.
				UpdateProgress();
				
				progressTimer.Enabled = false;
				Previous.Enabled = true;
				Logger.Log(Level.Error, LastExecutionResult.Description);
				ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Error, 
						string.Format(messages.SomeErrorMessageTemplate, BaseApplication.Config.Mail.SupportEmail));
			}
		}

        private void UpdateProgress()
		{
			if (CommandManager != null)
			{

				SetupProgressBar.Value = CommandManager.CurrentProgress.Progress;
				CurrentState = CommandManager.CurrentProgress.State;
			}
		}

		/// <summary>
		/// Queues, in run order: database creation, migrations, data generation and account
		/// creation. The result is reset so the new queue starts with no earlier failure.
		/// </summary>
		private bool InitializeCommandManager()
		{
			try
			{
				CommandManager = new ProgressCommandManager();
				CommandManager.AddCommandToQueue(new CreateDatabaseCommand());
				CommandManager.AddCommandToQueue(new ApplyDatabaseMigrationsCommand());
				CommandManager.AddCommandToQueue(new GenerateDataCommand());
				CommandManager.AddCommandToQueue(new CreateAccountsCommand());
				LastExecutionResult = null;
				return true;
			}
			catch (Exception exception)
			{
				Logger.LogException(exception);
				ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Error,
										string.Format(messages.SomeErrorMessageTemplate, BaseApplication.Config.Mail.SupportEmail));
				return false;
			}
		}
	}
}
