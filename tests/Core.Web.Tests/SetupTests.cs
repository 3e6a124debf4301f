using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Core.DBO.Service.Products;
using Core.DBO.Service.Security;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Static;
using Core.Web.Constants;
using Core.Web.Objects.Setup;
using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.Core.IoC;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.Integration.Lucene.Utility;
using SqlServer;
using Xunit;

// The setup commands find the site in the working directory, which the whole process shares.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Core.Web.Tests
{
    /// <summary>
    /// The setup wizard's job outside a web server: its commands take the site's files from the
    /// working directory, here a temporary copy of the site.
    /// </summary>
    public class SetupTests : IDisposable
    {
        private static readonly InstallationConfig installation = Config<InstallationConfig>.Current;

        static SetupTests()
        {
            IndexPath.IndexDirectoryName = "index-" + Guid.NewGuid().ToString("N");
            Global.RegisterTypes(IoC.Container);
            // The index folder is fixed on first use, here before the working directory moves.
            IndexPath.Initialize();
        }

        private readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string site = Path.Combine(Path.GetTempPath(), "setup-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string workingDirectory = Environment.CurrentDirectory;

        public SetupTests()
        {
            // As in the local run's configuration, the database is the SQL Server stand-in.
            DatabaseConfiguration database = new DatabaseConfiguration(new DatabaseXmlNode());
            database.DatabaseFactoryType = typeof(SqliteDbFactory);
            typeof(ConfigurationContainer).GetField("current", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new ConfigurationContainer(null, database, null, null, null, null));

            Directory.CreateDirectory(site);
            Environment.CurrentDirectory = site;
            File.Copy(Path.Combine(bin, "Site", "nortenia.config"), Path.Combine(site, installation.NorteNiaConfigPath));
            File.Copy(Path.Combine(bin, "Site", "setup.txt"), Path.Combine(site, Config<Constants.Constants>.Current.SetupIndicatorFile));
            // A request of a site with the indicator file is in setup mode.
            typeof(Global).GetField("isSetupMode", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);

            Context.Current = new Context
            {
                ConnectionString = ConnectionString(Path.Combine(site, "shop")),
                AdminLogin = "admin", AdminPassword = "secret", AdminEmail = "admin@shop.test",
                AdminFirstName = "Ada", AdminLastName = "Admin", SmtpServer = "127.0.0.1"
            };
        }

        public void Dispose()
        {
            Database.Current.Disconnect();
            Environment.CurrentDirectory = workingDirectory;
            Context.Current = null;
            Directory.Delete(site, true);
        }

        private static string ConnectionString(string database)
        {
            // server, user, password, database, as the wizard's database step fills the template.
            return string.Format(installation.ConnectionStringTemplate, "localhost", "shop", "shop", database);
        }

        /// <summary>
        /// The scripts where the installation configuration names them, whatever separator it uses.
        /// </summary>
        private void CopyScripts()
        {
            // With MONO_IOMAP=all the configured "Setup\\…" paths name this folder.
            Directory.CreateDirectory(Path.Combine(site, "Setup"));
            File.Copy(Path.Combine(bin, "Setup", "CoreCreate.sql"), Path.Combine(site, installation.CreateDDLScriptPath), true);
            File.Copy(Path.Combine(bin, "Setup", "CoreDrop.sql"), Path.Combine(site, installation.DropDDLScriptPath), true);
            string migrations = Directory.CreateDirectory(Path.Combine(site, installation.MigrationsPath)).FullName;
            foreach (string migration in Directory.GetFiles(Path.Combine(bin, "Setup", "Migrations")))
            {
                File.Copy(migration, Path.Combine(migrations, Path.GetFileName(migration)));
            }
        }

        /// <summary>
        /// As the installation step runs its commands: in the background, reporting to the handler.
        /// </summary>
        private static CommandResultInfo Install(params ProgressCommand[] commands)
        {
            ProgressCommandManager manager = new ProgressCommandManager();
            foreach (ProgressCommand command in commands)
            {
                manager.AddCommandToQueue(command);
            }
            AsyncCommandResultHandler handler = new AsyncCommandResultHandler();
            ManualResetEvent done = new ManualResetEvent(false);
            manager.AsyncExecuteAllCommandsInQueue((command, result, args) =>
            {
                handler.CommandExecutedHandler(command, result, args);
                done.Set();
            });
            Assert.True(done.WaitOne(TimeSpan.FromMinutes(2)));
            return handler.ExecutionResult;
        }

        /// <summary>
        /// As the finish step closes the setup.
        /// </summary>
        private static CommandResultInfo Finish()
        {
            CommonCommandManager manager = new CommonCommandManager();
            manager.AddCommandToQueue(new UpdateIndexCommand());
            manager.AddCommandToQueue(new ModifyConfigCommand());
            manager.AddCommandToQueue(new CloseSetupModeCommand());
            return manager.ExecuteAllCommandsInQueue(true);
        }

        [Fact]
        public void SetupMakesTheShopDatabaseWithItsAdministratorAndLeavesSetupMode()
        {
            CopyScripts();
            CommandResultInfo installed = Install(new CreateDatabaseCommand(), new ApplyDatabaseMigrationsCommand(),
                new GenerateDataCommand(), new CreateAccountsCommand());
            Assert.True(installed.IsSuccess, installed.Description);
            CommandResultInfo finished = Finish();
            Assert.True(finished.IsSuccess, finished.Description);

            // The site's configuration names the new database, and the indicator file is gone.
            Assert.Contains(Context.Current.ConnectionString, File.ReadAllText(Path.Combine(site, installation.NorteNiaConfigPath)));
            Assert.False(File.Exists(Path.Combine(site, Config<Constants.Constants>.Current.SetupIndicatorFile)));

            // The database has the demo products and the administrator the site's login finds.
            Database.Current.Connect(Context.Current.ConnectionString);
            Assert.Equal("Steel Kettle", ProductService.Instance.GetByReference("KT-100").Title);
            Assert.Equal("admin", AdministratorService.GetAccountByLogin("admin").Login);
        }

        [Fact]
        public void InstallationRunAgainAfterPreviousPointsTheEmailSettingsAtTheAdministrator()
        {
            CopyScripts();
            ProgressCommandManager manager = new ProgressCommandManager();
            manager.AddCommandToQueue(new CreateDatabaseCommand());
            manager.AddCommandToQueue(new ApplyDatabaseMigrationsCommand());
            manager.AddCommandToQueue(new CreateAccountsCommand());
            Assert.True(manager.ExecuteAllCommandsInQueue().IsSuccess);
            // Previous rolls the installation back, dropping the database; Next runs it again.
            ManualResetEvent undone = new ManualResetEvent(false);
            manager.AsyncRollback(args => undone.Set());
            Assert.True(undone.WaitOne(TimeSpan.FromMinutes(2)));
            Assert.True(Install(new CreateDatabaseCommand(), new ApplyDatabaseMigrationsCommand(), new CreateAccountsCommand()).IsSuccess);

            Database.Current.Connect(Context.Current.ConnectionString);
            Assert.Equal("admin@shop.test", Factory<Setting<string>>.Current.GetByID((int)GlobalSettings.ContactEmail).Value);
        }

        /// <summary>
        /// Looks at the installation queue, as the installation step's timer does, while it runs.
        /// </summary>
        private class QueueProbe : ProgressCommand
        {
            public ProgressCommandManager Manager;
            public bool QueueEmpty = true;
            public override string CommandDescription { get { return "probe"; } }
            public override CommandResultInfo Execute() { QueueEmpty = !Manager.IsCommandsToExecute; return new CommandResultInfo(); }
            public override void Undo() { }
        }

        [Fact]
        public void TheInstallationQueueHasCommandsToRunUntilItsLastCommandHasRun()
        {
            // The installation step keeps Next and Previous disabled while the queue has commands to run.
            ProgressCommandManager manager = new ProgressCommandManager();
            QueueProbe last = new QueueProbe { Manager = manager };
            manager.AddCommandToQueue(last);
            Assert.True(manager.ExecuteAllCommandsInQueue().IsSuccess);
            Assert.False(last.QueueEmpty);
            Assert.False(manager.IsCommandsToExecute);
        }

        [Fact]
        public void FailingSetupStepsGiveErrorResultsAndUndoTheStepsBeforeThem()
        {
            // Without its create script the database step cannot be made, so the wizard shows an error.
            Assert.Throws<ArgumentException>(() => new CreateDatabaseCommand());
            CopyScripts();

            // A database that cannot be opened gives an error result, not an exception.
            string shop = Context.Current.ConnectionString;
            Context.Current.ConnectionString = ConnectionString(Path.Combine(site, "no-such-folder", "shop"));
            Assert.False(Install(new CreateDatabaseCommand()).IsSuccess);
            Context.Current.ConnectionString = shop;

            // A failing migration step undoes the database step before it: the drop script runs.
            Directory.Delete(Path.Combine(site, installation.MigrationsPath), true);
            Assert.False(Install(new CreateDatabaseCommand(), new ApplyDatabaseMigrationsCommand()).IsSuccess);
            Database.Current.Connect(shop);
            Assert.ThrowsAny<Exception>(() => Database.Current.ExecuteScalar("select count(*) from [Products]"));
            Database.Current.Disconnect();

            // Without its configuration file the finish step fails and the site stays in setup mode.
            File.Delete(Path.Combine(site, installation.NorteNiaConfigPath));
            CopyScripts();
            Assert.True(Install(new CreateDatabaseCommand(), new ApplyDatabaseMigrationsCommand()).IsSuccess);
            Assert.Equal("Config file did not found.", Finish().Description);
            Assert.True(File.Exists(Path.Combine(site, Config<Constants.Constants>.Current.SetupIndicatorFile)));
        }
    }
}
