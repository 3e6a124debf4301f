/*
 * Runs an entity import as a command that reports progress. Execute subscribes two handlers to the
 * importer, opens a database connection and lets the importer read FileName, then turns its result
 * into a success or error message. The importer calls the handlers while it works, and they keep
 * CurrentProgress current under the progressSyncRoot lock inherited from ProgressCommand. The
 * started event must come before item events, since it sets the total that the percentage divides
 * by. Subclasses supply ItemTitle for the messages.
 */
using System;
using System.Web.Hosting;

using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.Core.Config.Constants;
using Core.DataMapping.Import;

namespace Core.Web.Objects.Import
{
	public abstract class ImportCommand<T> : ProgressCommand
	{
		#region Private fields

		/// <summary>
		/// Set by the started event and compared with the running count of parsed items.
		/// </summary>
		private int totalItemsCount = 0;
		private int parsedItemsCount = 0;

		#endregion

		#region Properties

		protected abstract string ItemTitle { get; }

		public IEntityImporter<T> Importer { get; set; }
		public string FileName { get; set; }
		public string LogsDirectory { get; set; }
		public Core.Web.Objects.Handlers.Import.ImportErrorMode ErrorMode { get; set; }
		public Core.Web.Objects.Handlers.Import.ImportOverrideMode OverrideMode { get; set; }

		#endregion

		#region ProgressCommand implementation

		public override CommandResultInfo Execute()
		{
			Importer.AddImportStartedListener(ImportStartedHandler);
			Importer.AddItemParsedListener(ItemParsedHandler);

			// The command runs on a thread of its own (ProgressCommandManager), which opens its own
			// connection. LogsDirectory is a site path, as the log link of the result names it.
			Core.Web.Objects.Handlers.Import.ImportResult<T> importResult;
			Database.Current.Connect();
			try
			{
				// When MapPath returns null, the unmapped LogsDirectory value is passed to the
				// importer instead.
				importResult = Importer.ImportItems(FileName, ErrorMode, OverrideMode, HostingEnvironment.MapPath("~/" + LogsDirectory) ?? LogsDirectory);
			}
			finally
			{
				Database.Current.Disconnect();
			}

			// A single item error makes the whole command an Error result, and the error message
			// still reports how many items were imported and names the log file.
			var result = importResult.ErrorCount > 0 ?
				new CommandResultInfo(CommandResults.Error, BuildErrorMessage(importResult)) :
				new CommandResultInfo(CommandResults.Success, BuildSuccessMessage(importResult));

			// Completed is set only here; the item handler leaves the status InProgress even once
			// progress reaches 100%.
			CurrentProgress.Status = TaskStatus.Completed;
			return result;
		}

		public override void Undo()
		{
		}

		public override string CommandDescription
		{
			get { return Config<Core.Web.Constants.UI.UI>.Current.ImportCommandDescription; }
		}
		#endregion

		#region Private methods

		protected virtual string BuildSuccessMessage(Core.Web.Objects.Handlers.Import.ImportResult<T> result)
		{
			return string.Format(Config<Core.Web.Constants.UI.UI>.Current.ImportSuccessMessageTemplate, result.TotalImported, ItemTitle);
		}

		protected virtual string BuildErrorMessage(Core.Web.Objects.Handlers.Import.ImportResult<T> result)
		{
			return string.Format(Config<Core.Web.Constants.UI.UI>.Current.ImportErrorMessageTemplate,
				ItemTitle, result.TotalImported, norteNia.BLL.Web.BaseApplication.ApplicationPath, LogsDirectory, result.LogFile);
		}

		private void ImportStartedHandler(object sender, ImportStartedEventArgs e)
		{
			lock(progressSyncRoot)
			{
				totalItemsCount = 0;
				totalItemsCount = e.ItemCount;
				CurrentProgress.Progress = 0;
				CurrentProgress.State = string.Format(Config<Constants.UI.UI>.Current.StartImportMessageTemplate, e.ItemCount);
				CurrentProgress.Status = TaskStatus.InProgress;
			}
		}

		private void ItemParsedHandler(object sender, ItemParsedEventArgs<T> e)
		{
			lock(progressSyncRoot)
			{
				parsedItemsCount++;

				// The last item, or any item when the total is zero, takes the else branch, so no
				// division by zero occurs; for item 1 of 3, Ceiling(33.3) gives 34%.
				if (parsedItemsCount < totalItemsCount)
				{
					CurrentProgress.Progress = Convert.ToInt32(Math.Ceiling(100 * ((double)parsedItemsCount / totalItemsCount)));
					CurrentProgress.State = string.Format(Config<Constants.UI.UI>.Current.ImportProgressTemplate, parsedItemsCount, totalItemsCount);
					CurrentProgress.Status = TaskStatus.InProgress;
				}
				else
				{
					CurrentProgress.Progress = 100;
					CurrentProgress.State = Config<Constants.UI.UI>.Current.ImportCompleted;
				}
			}
		}
		#endregion
	}
}
