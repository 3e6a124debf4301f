/*
 * Fills the new database with data by running DataGenerator with every option, pointing it at the
 * product images folder chosen in Context. Execute opens the connection, returns the generator's
 * own result and always disconnects in finally. Exceptions become a generic Error result whose
 * details go to the log. Undo runs a second generator restricted to the Attributes, Products and
 * Categories options and ignores its result; what that run does to existing rows is decided inside
 * DataGenerator.
 */
using System;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using norteNia.Core.Config.Constants;
using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.Queries.Expressions;
using Core.Utility.DataGeneration;
using log4net;

namespace Core.Web.Objects.Setup
{
	public class GenerateDataCommand : ProgressCommand
    {
		#region Constants

		private readonly ILog logger = LogManager.GetLogger("Installation");

		#endregion Constants

		#region Public properties

        public override string CommandDescription
        {
            get { return Config<Constants.InstallationConfig>.Current.GenerateDataDescription; }
        }

		#endregion Public properties

		#region Public methods

        public override CommandResultInfo Execute()
        {
            // Connect sits outside the try, so a failure to connect propagates instead of becoming
            // an Error result.
            Database.Current.Connect(Context.Current.ConnectionString);
            logger.Info("GenerateDataCommand: Database connection has been opened.");

            try
            {
                logger.Info("GenerateDataCommand: Executing ...");

                var settings = new GeneratorSettings
                                   {
                                       ProductImagesDirectory = Context.Current.ProductImagesPath
                                   };

                var generator = new DataGenerator(GeneratorOptions.All, settings);
                // The generator's CommandResultInfo is returned as is, so an Error it reports
                // reaches the caller without being logged here.
                var result = generator.Execute();

                logger.Info("GenerateDataCommand: Command has done.");
                return result;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Some error was occured during execution sql script (Message - {0})", ex.Message);

                return new CommandResultInfo(CommandResults.Error, "Some error was occured while creating accounts. See log for more details.");
            }
            finally
            {
                Database.Current.Disconnect();
                logger.Info("GenerateDataCommand: Database connection has been closed.");
            }
        }

        public override void Undo()
        {
            // Undo has no try/finally; if the generator throws, Disconnect is not called.
            Database.Current.Connect(Context.Current.ConnectionString);
            logger.Info("GenerateDataCommand: Database connection has been opened.");

            logger.Info("GenerateDataCommand: Undoing ...");
            var options = GeneratorOptions.Attributes |
                          GeneratorOptions.Products |
                          GeneratorOptions.Categories;

            var settings = new GeneratorSettings
            {
                ProductImagesDirectory = Context.Current.ProductImagesPath
            };

            var generator = new DataGenerator(options, settings);
            generator.Execute();
            logger.Info("GenerateDataCommand: Command has been undid.");
            Database.Current.Disconnect();
            logger.Info("GenerateDataCommand: Database connection has been closed.");
        }

		#endregion Public methods
    }
}
