/*
 * Setup step that creates the first administrator from the values in Context and then points the
 * contact, admin and support email settings at that administrator's address. Execute opens a
 * connection with Context.Current.ConnectionString, runs CreateAdmin and closes the connection in
 * finally. Any exception becomes a generic Error result, with the message going to the log. Undo
 * reconnects and deletes administrators matched by authority level ID 2, the same ID CreateAdmin
 * uses to find the account type.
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
using log4net;

namespace Core.Web.Objects.Setup
{
	public class CreateAccountsCommand : ProgressCommand
    {
		#region Constants

		private readonly ILog logger = LogManager.GetLogger("Installation");

		#endregion Constants

		#region Public properties

        public override string CommandDescription
        {
            get { return Config<Constants.InstallationConfig>.Current.CreateAccountsDescription; }
        }

		#endregion Public properties

		#region Public methods

        public override CommandResultInfo Execute()
        {
            // Connect sits outside the try, so a connection failure propagates as an exception
            // rather than becoming an Error result, and the finally block does not run for it.
            Database.Current.Connect(Context.Current.ConnectionString);
            logger.Info("CreateAccountsCommand: Database connection has been opened.");

            try
            {
                logger.Info("CreateAccountsCommand: Executing ...");
                var result = CreateAdmin();

                logger.Info("CreateAccountsCommand: Command has done.");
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
                logger.Info("CreateAccountsCommand: Database connection has been closed.");
            }
        }

        public override void Undo()
        {
            // Undo has no try/finally: if QuickDelete throws, the exception reaches the caller and
            // Disconnect is not called.
            Database.Current.Connect(Context.Current.ConnectionString);
            logger.Info("CreateAccountsCommand: Database connection has been opened.");

            logger.Info("CreateAccountsCommand: Undoing ...");
		    // Removes administrators whose account type has authority level 2.
		    Factory<Administrator>.Current.QuickDelete(Expression.Equal("Account.AccountType.AuthorityLevel.AuthorityLevelID", 2));

            logger.Info("CreateAccountsCommand: Command has been undid.");
            Database.Current.Disconnect();
            logger.Info("CreateAccountsCommand: Database connection has been closed.");
        }

		#endregion Public methods

		#region Private methods

        private CommandResultInfo CreateAdmin()
        {
            // The account type is the one whose authority level ID is 2. Without it, no
            // administrator is saved and the command returns an Error result.
            var accountType = Factory<AccountType>.Current.GetUniqueResult(Expression.Equal("AuthorityLevel.AuthorityLevelID", 2));
            CommandResultInfo result;
            if (accountType != null)
            {
                // Save returns a CommandResultInfo, which becomes the command's result directly.
                result = new Administrator
                {
                    Account = new Account
                    {
                        AccountType = accountType,
                        Login = Context.Current.AdminLogin,
                        Password = Context.Current.AdminPassword,
                        CreationDate = DateTime.Now,
                        Email = Context.Current.AdminEmail
                    },
                    FirstName = Context.Current.AdminFirstName,
                    LastName = Context.Current.AdminLastName
                }.Save();
            }
            else
            {
                result = new CommandResultInfo(CommandResults.Error, "Could not found admin role.");
            }

            // Email settings are written only after the administrator saved successfully. If
            // writing them throws, Execute reports Error even though the administrator is already
            // saved.
            if (result.IsSuccess)
            {
                SetDefaultEmailSettings(Context.Current.AdminEmail);
            }

            return result;
        }

        private void SetDefaultEmailSettings(string email)
        {
            SetSettingValue(GlobalSettings.ContactEmail, email);
            SetSettingValue(GlobalSettings.AdminEmail, email);
            SetSettingValue(GlobalSettings.SupportEmail, email);
        }

        /// <summary>
        /// Each setting comes from the shared GlobalSettingsCollection.Instance and is saved on its
        /// own, so the three writes are separate saves.
        /// </summary>
        private void SetSettingValue(GlobalSettings settingReference, string value)
        {
            var setting = GlobalSettingsCollection.Instance.GetSetting<string>(settingReference);
            setting.Value = value;
            setting.Save();
        }

        #endregion Private methods
    }
}
