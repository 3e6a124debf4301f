/*
 * Ends the installer's setup mode by deleting an indicator file from the application folder, and
 * recreates that file on Undo. The file path joins ApplicationPath with the configured indicator
 * file name. ApplicationPath maps the configured base virtual URL when running under ASP.NET
 * hosting and otherwise falls back to the process's current directory.
 */
using System;
using System.IO;
using System.Web.Hosting;
using norteNia.Core.Config.Constants;
using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using log4net;

namespace Core.Web.Objects.Setup
{
	public class CloseSetupModeCommand : ProgressCommand
    {
		#region Constants

		private readonly ILog logger = LogManager.GetLogger("Installation");

        #endregion Constants

		#region Public properties

        public override string CommandDescription
        {
            get { return Config<Constants.InstallationConfig>.Current.ModifyConfigDesription; }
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

		protected string SetupIndicatorPath
		{
			get { return Path.Combine(ApplicationPath, Config<Constants.Constants>.Current.SetupIndicatorFile); }
		}

		#endregion Public properties

		#region Public methods

        public override CommandResultInfo Execute()
        {
            logger.Info("CloseSetupModeCommand: Executing ...");

            // When setup mode is already off or the file is missing, nothing is deleted and the
            // command still reports Success.
            if (Global.IsSetupMode && File.Exists(SetupIndicatorPath))
            {
                try
                {
                    File.Delete(SetupIndicatorPath);
                }
                catch (Exception ex)
                {
                    // A failed delete returns Error carrying the exception message and skips the
                    // completion log line.
                    return new CommandResultInfo(CommandResults.Error, ex.Message);
                }
            }

            logger.Info("CloseSetupModeCommand: Command has done.");
            return new CommandResultInfo(CommandResults.Success);
        }

        public override void Undo()
        {
            logger.Info("CloseSetupModeCommand: Undoing ...");
            try 
            {
                // File.Create returns an open stream; closing it at once leaves an empty file with
                // no handle held. Undo does not check IsSetupMode, so it creates the file either
                // way, and any failure is only logged.
                File.Create(SetupIndicatorPath).Close();
            }
            catch (Exception ex)
            {
                logger.Error("Some error was occured during creation setup mode indicato file.", ex);
            }

            logger.Info("CloseSetupModeCommand: Command has been undid.");
        }

        #endregion Public methods
    }
}
