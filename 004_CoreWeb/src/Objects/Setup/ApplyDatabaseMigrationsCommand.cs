/*
 * Applies SQL migration scripts to the database during installation. Execute connects with the
 * context connection string, reads every file in the migrations folder and sorts the paths. It
 * then runs each file's text as one command inside a single transaction. A failed script rolls
 * back all of the scripts. Any exception, including a missing folder, is logged and becomes an
 * Error result, and the connection is closed in every case.
 */
using System;
using System.Data;
using System.IO;
using System.Web.Hosting;

using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Common;

using log4net;

using Core.Web.Constants;

namespace Core.Web.Objects.Setup
{
	public class ApplyDatabaseMigrationsCommand : ProgressCommand
	{
		private readonly ILog logger = LogManager.GetLogger("Installation");

		public override string CommandDescription
		{
			get { return norteNia.Core.Config.Constants.Config<Core.Web.Constants.InstallationConfig>.Current.ApplyDatabaseMigrationsDescription; }
		}

		protected string ApplicationPath
		{
			get
			{
				if (HostingEnvironment.IsHosted)
				{
					return HostingEnvironment.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl);
				}

				// Outside a hosted web app, the relative migrations path resolves against the
				// process's current directory.
				return Environment.CurrentDirectory;
			}
		}

		protected string MigrationsPath
		{
			get { return Path.Combine(ApplicationPath, norteNia.Core.Config.Constants.Config<Core.Web.Constants.InstallationConfig>.Current.MigrationsPath); }
		}

		public override CommandResultInfo Execute()
		{
			logger.Info("ApplyDatabaseMigrationsCommand: Database connection has been opened.");
			Database.Current.Connect(Context.Current.ConnectionString);

			try
			{
				var migrations = new System.Collections.Generic.List<string>(Directory.GetFiles(MigrationsPath));
				// This is a plain string sort of full paths, so names must sort in apply order:
				// "002_a.sql" runs before "010_b.sql", but "10_b.sql" would run before "2_a.sql".
				migrations.Sort();

				ApplyMigrations(migrations);
			}
			catch (Exception e)
			{
				logger.ErrorFormat("Some error was occured during execution sql script (Message - {0})", e.Message);
				return new CommandResultInfo(CommandResults.Error, "Some error was occured on database generation. See log for more details.");
			}
			finally
			{
				Database.Current.Disconnect();
				logger.Info("ApplyDatabaseMigrationsCommand: Database connection has been closed.");
			}

			return new CommandResultInfo(CommandResults.Success);
		}

		public override void Undo()
		{
		}

		private void ApplyMigrations(System.Collections.Generic.IEnumerable<string> migrations)
		{
			var transaction = Database.Current.CurrentConnection.BeginTransaction();

			try
			{
				foreach (var migration in migrations)
				{
					var command = Database.Current.CurrentConnection.CreateCommand();
					command.CommandType = CommandType.Text;
					command.CommandText = File.ReadAllText(migration);
					command.Transaction = transaction;

					command.ExecuteNonQuery();

					logger.InfoFormat("Migration \"{0}\" has been applied.", migration);
				}
			}
			catch (Exception)
			{
				transaction.Rollback();
				// Rethrown so that Execute reports the failure; no script after the failing one
				// runs.
				throw;
			}
			
			transaction.Commit();
		}
	}
}
