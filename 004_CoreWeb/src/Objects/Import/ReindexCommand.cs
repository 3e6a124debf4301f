using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Hosting;

using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using norteNia.Core.Config.Constants;
using norteNia.Core.IoC;
using norteNia.Core.Logging;
using norteNia.Core.Search;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;

using Core.DataMapping;
using Core.DBO.Entity;

namespace Core.Web.Objects.Import
{
	/// <summary>
	/// Rewrites every stored entity of T in the search index, one at a time, and reports the
	/// progress. Each entity's result goes into a log file in LogsDirectory; a failed entity does
	/// not stop the others, but makes the result an error that links to the log.
	/// </summary>
	public abstract class ReindexCommand<T> : ProgressCommand where T : class, IBusinessObject, ISearchableItem, new()
	{
		/// <summary>
		/// {0} is the number of entities found.
		/// </summary>
		protected abstract string ReindexStartedTemplate { get; }

		protected abstract string ReindexSucceededMessage { get; }

		/// <summary>
		/// Property that names an entity in the log.
		/// </summary>
		protected abstract string NameProperty { get; }

		/// <summary>
		/// Directory of the log, relative to the site root.
		/// </summary>
		public string LogsDirectory { get; set; }

		protected ReindexCommand()
		{
			LogsDirectory = Config<DataMappingConfig>.Current.LogsDirectory;
		}

		public override string CommandDescription
		{
			get { return Config<Constants.UI.UI>.Current.ReindexCommandDescription; }
		}

		/// <summary>
		/// The command runs on a thread of its own (ProgressCommandManager), which opens its own
		/// connection.
		/// </summary>
		public override CommandResultInfo Execute()
		{
			Database.Current.Connect();
			try
			{
				return Reindex();
			}
			finally
			{
				Database.Current.Disconnect();
			}
		}

		private CommandResultInfo Reindex()
		{
			Constants.UI.UI ui = Config<Constants.UI.UI>.Current;
			ISeacrhIndexer<ISearchableItem> indexer;
			List<T> items;
			try
			{
				indexer = IoC.Resolve<ISeacrhIndexer<ISearchableItem>>();
				items = Factory<T>.Current.GetAll();
			}
			catch (Exception ex)
			{
				Logger.LogException(ex);
				CurrentProgress.Status = TaskStatus.Completed;
				return new CommandResultInfo(CommandResults.Error, ui.ReindexingNotStartedMessage);
			}

			lock (progressSyncRoot)
			{
				CurrentProgress.Progress = 0;
				CurrentProgress.State = string.Format(ReindexStartedTemplate, items.Count);
				CurrentProgress.Status = TaskStatus.InProgress;
			}

			StringBuilder log = new StringBuilder();
			int reindexed = 0;
			for (int i = 0; i < items.Count; i++)
			{
				T item = items[i];
				object name = typeof(T).GetProperty(NameProperty).GetValue(item, null);
				try
				{
					indexer.RewriteItem(item);
					reindexed++;
					log.AppendLine(string.Format(ui.ReindexLogSuccessTemplate, name, ((ISearchableItem)item).ID));
				}
				catch (Exception ex)
				{
					log.AppendLine(string.Format(ui.ReindexLogErrorTemplate, name, ((ISearchableItem)item).ID, ex.Message));
				}

				lock (progressSyncRoot)
				{
					CurrentProgress.Progress = 100 * (i + 1) / items.Count;
					CurrentProgress.State = string.Format(ui.ReindexProgressTemplate, i + 1, items.Count);
				}
			}

			string logFile = string.Format(Config<DataMappingConfig>.Current.ReindexLogFileTemplate, DateTime.Now.ToString("yyyyMMddHHmmss"));
			WriteLog(logFile, log.ToString());

			lock (progressSyncRoot)
			{
				CurrentProgress.Progress = 100;
				CurrentProgress.State = ui.ReindexingCompletedMessage;
				CurrentProgress.Status = TaskStatus.Completed;
			}

			if (reindexed < items.Count)
			{
				return new CommandResultInfo(CommandResults.Error,
					string.Format(ui.ReindexErrorMessageTemplate, reindexed, norteNia.BLL.Web.BaseApplication.ApplicationPath, LogsDirectory + logFile));
			}
			return new CommandResultInfo(CommandResults.Success, ReindexSucceededMessage);
		}

		public override void Undo()
		{
		}

		/// <summary>
		/// The log is only written when the site is hosted, since the directory is a site path.
		/// </summary>
		private void WriteLog(string logFile, string text)
		{
			string directory = HostingEnvironment.MapPath("~/" + LogsDirectory);
			if (directory == null)
			{
				return;
			}
			Directory.CreateDirectory(directory);
			File.WriteAllText(Path.Combine(directory, logFile), text);
		}
	}
}
