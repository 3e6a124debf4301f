/*
 * Writes the collected connection string into the application's configuration XML file, then
 * stores the SMTP host, user and password as settings in the database. Execute runs ModifyConfig
 * first and calls SetDatabaseSettings only if that succeeded, so the database is reached only
 * after the file was updated. ModifyNode finds every element with a given name and sets an
 * attribute, the element text or both. Its two short overloads pass null for the part they leave
 * alone. Undo does nothing, so neither the file nor the saved settings are reverted.
 */
using System;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using Core.DBO.Static;
using norteNia.Core.Config.Constants;
using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using log4net;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using SiteOptions = Core.DBO.Entity.SiteOptions.Setting<string>;

namespace Core.Web.Objects.Setup
{
	public class ModifyConfigCommand : ProgressCommand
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

		#endregion Public properties

		#region Private methods

        /// <summary>
        /// Looks the setting up by the enum's integer value. When no row exists, a new one is made
        /// with that ID and the enum name as its title before the value is saved.
        /// </summary>
        private void SaveSetting(GlobalSettings setting, string value)
        {
            var s = Factory<SiteOptions>.Current.GetByID((int)setting);
            if (s == null)
            {
                s = new SiteOptions {SettingID = (int) setting, Title = setting.ToString()};
            }
            s.Value = value;
            s.Save();
        }

        /// <summary>
        /// Any load failure, whether a missing file or malformed XML, is logged and returns null,
        /// which ModifyConfig turns into an Error result.
        /// </summary>
        private XDocument OpenConfigFile(string fileName)
        {
            var filePath = Path.Combine(ApplicationPath, fileName);

            try
            {
                var document = XDocument.Load(filePath);
                return document;
            }
            catch (Exception)
            {
                logger.ErrorFormat("Config file doesn't found (File name - {0}).", filePath);
                return null;
            }
        }

        /// <summary>
        /// Overwrites the file in place. Exceptions from Save are not caught here and propagate out
        /// of Execute.
        /// </summary>
        private void SaveConfigfile(XDocument document, string fileName)
        {
            var filePath = Path.Combine(ApplicationPath, fileName);
            document.Save(filePath);
        }

        private CommandResultInfo ModifyNode(XDocument document, string tagName, string value)
        {
            return ModifyNode(document, tagName, null, null, value);
        }

        private CommandResultInfo ModifyNode(XDocument document, string tagName, string attributeName, string attributeValue)
        {
            return ModifyNode(document, tagName, attributeName, attributeValue, null);
        }

        private CommandResultInfo ModifyNode(XDocument document, string tagName, string attributeName, string attributeValue, string value)
        {
            try
            {
                // The string tagName converts to an XName with no namespace, so elements in an XML
                // namespace do not match a bare name.
                var nodes = document.Descendants().Where(x => x.Name == tagName);
                // No matching element means an Error result, without a log entry.
                if (nodes.Count() > 0)
                {
                    foreach (var node in nodes)
                    {
                        if (attributeName != null && attributeValue != null)
                        {
                            // Attribute returns null when the element lacks that attribute, and
                            // the resulting exception is caught below and reported as Error. In
                            // that case earlier matches stay changed in memory, but the file is
                            // not saved.
                            node.Attribute(attributeName).Value = attributeValue;
                        }
                        if (value != null)
                        {
                            node.Value = value;
                        }
                    }
                }
                else
                {
                    return new CommandResultInfo(CommandResults.Error, "Node did not found.");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Some error was occured during modifying config file (Message - {0}).", ex.Message);
                return new CommandResultInfo(CommandResults.Error, "Some error was occured. See log for more details.");
            }

            return new CommandResultInfo(CommandResults.Success);
        }

        public override CommandResultInfo Execute()
        {
	        logger.Info("ModifyConfigCommand: Executing ...");

	        var result = ModifyConfig();

            if (result.IsSuccess)
	        {
                result = SetDatabaseSettings();
	        }

	        logger.Info("ModifyConfigCommand: Command has done.");
            return result;
    	}

        private CommandResultInfo SetDatabaseSettings()
        {
            var result = new CommandResultInfo(CommandResults.Success);
            try
            {
                logger.Info("ModifyConfigCommand: Database connection has been opened.");
                // Connect is inside the try here, so the finally calls Disconnect even when
                // connecting failed.
                Database.Current.Connect(Context.Current.ConnectionString);
                SaveSetting(GlobalSettings.SmtpHost, Context.Current.SmtpServer);
                SaveSetting(GlobalSettings.SmtpUser, Context.Current.SmtpUser);
                SaveSetting(GlobalSettings.SmtpPassword, Context.Current.SmtpPassword);
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("Some error was occured during configuration (Message - {0})", ex.Message);
                result = new CommandResultInfo(CommandResults.Error, "Some error was occured during configuration. See log for more details.");
            }
            finally
            {
                Database.Current.Disconnect();
                logger.Info("ModifyConfigCommand: Database connection has been closed.");
            }

            return result;
        }

        private CommandResultInfo ModifyConfig()
        {
            CommandResultInfo result;
            var document = OpenConfigFile(Config<Constants.InstallationConfig>.Current.NorteNiaConfigPath);
            if (document != null)
            {

                // The four-argument overload passes a null value, so only the connection string
                // attribute changes and the element text is left alone.
                result = ModifyNode(document,
                    Config<Constants.InstallationConfig>.Current.ConfigDatabaseTagName,
                    Config<Constants.InstallationConfig>.Current.ConfigConnectionStringAttributeName,
                    Context.Current.ConnectionString);
                if (!result.IsSuccess)
                {
                    return result;
                }

                SaveConfigfile(document, Config<Constants.InstallationConfig>.Current.NorteNiaConfigPath);
            }
            else
            {
                result = new CommandResultInfo(CommandResults.Error, "Config file did not found.");
            }
            return result;
        }

        /// <summary>
        /// With an empty Undo, the rewritten connection string and the saved SMTP settings stay in
        /// place after a rollback.
        /// </summary>
        public override void Undo()
        {
        }

		#endregion Private methods
    }
}
