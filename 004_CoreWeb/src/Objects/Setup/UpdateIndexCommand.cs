/*
 * Rebuilds indexes during installation by running a DataGenerator limited to
 * GeneratorOptions.Indexes, using the product images path from the current context, between a
 * database connect and disconnect. The generator's own result is returned unchanged; an exception
 * from it is logged and returned as an Error result instead.
 */
using System;

using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Common;

using log4net;

using Core.Utility.DataGeneration;
using Core.Web.Constants;


namespace Core.Web.Objects.Setup
{
	public class UpdateIndexCommand : ProgressCommand
	{
		private readonly ILog logger = LogManager.GetLogger("Installation");

		public override string CommandDescription
		{
			get { return norteNia.Core.Config.Constants.Config<InstallationConfig>.Current.UpdateIndexDesription; }
		}

		public override CommandResultInfo Execute()
		{
			Database.Current.Connect(Context.Current.ConnectionString);
			logger.Info("UpdateIndexCommand: Database connection has been opened.");

			try
			{
				logger.Info("UpdateIndexCommand: Executing ...");
				GeneratorSettings settings = new GeneratorSettings();
				settings.ProductImagesDirectory = Context.Current.ProductImagesPath;
				DataGenerator dataGeneratorCommand = new DataGenerator(GeneratorOptions.Indexes, settings);

				CommandResultInfo result = dataGeneratorCommand.Execute();

				logger.Info("UpdateIndexCommand: Command has done.");

				// The finally block still disconnects after this return, so the connection is
				// closed whether the generator succeeds, fails or throws.
				return result;
			}
			catch (Exception e)
			{
				logger.ErrorFormat("Some error was occured during execution sql script (Message - {0})", e.Message);
				return new CommandResultInfo(CommandResults.Error, "Some error was occured while creating accounts. See log for more details.");
			}
			finally
			{
				Database.Current.Disconnect();
				logger.Info("UpdateIndexCommand: Database connection has been closed.");
			}
		}

		public override void Undo()
		{
		}
	}
}
