/*
 * Creates the database schema by running a DDL script against the connection stored in Context,
 * and runs a second script to drop it on Undo. Both script paths join ApplicationPath (the mapped
 * base virtual URL when hosted, otherwise the current directory) with relative paths from
 * InstallationConfig. The constructor checks that both files exist, so a missing script stops the
 * command from being built at all. Execute reads the whole create script, runs it and resets the
 * cached global settings. Undo runs the drop script and only logs failures.
 */
using System;
using System.IO;
using System.Web.Hosting;
using Core.DBO.Static;
using norteNia.Core.Config.Constants;
using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using norteNia.DAL.Common;
using log4net;

namespace Core.Web.Objects.Setup
{
	public class CreateDatabaseCommand : ProgressCommand
    {

		#region Constants

		private readonly ILog logger = LogManager.GetLogger("Installation");

		#endregion Constants

        #region Public properties

        public override string CommandDescription
        {
            get { return Config<Constants.InstallationConfig>.Current.CreateDatabaseDescription; }
        }

        protected string ApplicationPath
        {
            get
            {
                if (HostingEnvironment.IsHosted)
                {
                    return HostingEnvironment.MapPath(Config<Constants.UrlConstants>.Current.BaseVirtualUrl);
                }

                return Environment.CurrentDirectory;
            }
        }


		protected string CreateDDLScriptPath
		{
			get { return Path.Combine(ApplicationPath, Config<Constants.InstallationConfig>.Current.CreateDDLScriptPath); }
		}

        protected string DropDDLScriptPath
        {
            get { return Path.Combine(ApplicationPath, Config<Constants.InstallationConfig>.Current.DropDDLScriptPath); }
        }

	    /// <summary>
	    /// Both checks throw ArgumentException with the resolved full path, so the message shows
	    /// where the file was expected.
	    /// </summary>
	    public CreateDatabaseCommand()
            
        {
            if (!File.Exists(CreateDDLScriptPath))
            {
                throw new ArgumentException(string.Format("Could not load script file (Path = {0}).", CreateDDLScriptPath));
            }

            if (!File.Exists(DropDDLScriptPath))
            {
                throw new ArgumentException(string.Format("Could not load script file (Path = {0}).", DropDDLScriptPath));
            }
        }

		#endregion Public properties

		#region Public methods

        public override CommandResultInfo Execute()
        {
            logger.Info("CreateDatabaseCommand: Database connection has been opened.");
            // Connect sits outside the try, so a connection failure escapes as an exception
            // instead of an Error result.
            Database.Current.Connect(Context.Current.ConnectionString);

            try 
            {
                string scriptText;
                using (var scriptReader = new StreamReader(File.OpenRead(CreateDDLScriptPath)))
                {
                    scriptText = scriptReader.ReadToEnd();
                }

                logger.Info("CreateDatabaseCommand: Create database script was readed. Executing ...");
                // The whole file is sent in one call as a single batch, and the returned scalar
                // value is discarded.
                Database.Current.ExecuteScalar(scriptText);
                // Settings cached from an earlier database (a run undone by Previous) are not in this one.
                GlobalSettingsCollection.Instance = new GlobalSettingsCollection();
                logger.Info("CreateDatabaseCommand: Command has done.");
            }
            catch (Exception ex) 
            {
                logger.ErrorFormat("Some error was occured during execution sql script (Message - {0})", ex.Message);

                return new CommandResultInfo(CommandResults.Error, "Some error was occured on database generation. See log for more details.");
            }
            finally
            {
                Database.Current.Disconnect();
                logger.Info("CreateDatabaseCommand: Database connection has been closed.");
            }

            // Only reached when the try finished without an exception, because the catch returns
            // Error early.
            return new CommandResultInfo(CommandResults.Success);
        }

        public override void Undo()
        {
            Database.Current.Connect(Context.Current.ConnectionString);
            logger.Info("CreateDatabaseCommand: Database connection has been opened.");

            try
            {
                string scriptText;
                using (var scriptReader = new StreamReader(File.OpenRead(DropDDLScriptPath)))
                {
                    // Only line breaks equal to Environment.NewLine are turned into spaces; a file
                    // with other line endings keeps them.
                    scriptText = scriptReader.ReadToEnd().Replace(Environment.NewLine, " ");
                }

                logger.Info("CreateDatabaseCommand: Drop database script was readed. Undoing ...");
                Database.Current.ExecuteScalar(scriptText);
                logger.Info("CreateDatabaseCommand: Command has been undid.");
            }
            catch (Exception ex)
            {
                // A failed drop is only logged. Undo returns normally, so its caller cannot tell
                // that the schema is still there.
                logger.ErrorFormat("Some error was occured on execution sql script (Message - {0})", ex.Message);
            }
            finally
            {
                Database.Current.Disconnect();
                logger.Info("CreateDatabaseCommand: Database connection has been closed.");
            }
        }

		#endregion Public methods
    }
}
