/*
 * Holds what installation needs: a connection-string template, paths to the create, drop and
 * migration SQL scripts and to the two config files, the tag and attribute names to edit in those
 * files, and progress and result messages. It is bound to Config/InstallationConfig.xml, outside
 * the Web folder that the other constants use.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/InstallationConfig.xml")]
    public class InstallationConfig : norteNia.Core.Config.Constants.Config<InstallationConfig>
    {
        /// <summary>
        /// The placeholders are not in visual order: {0} is the server, {1} the user id, {2} the
        /// password and {3} the database, so Format with "srv", "u", "p", "db" gives "database=db;
        /// user id=u; password=p; server=srv".
        /// </summary>
        public string ConnectionStringTemplate = @"database={3}; user id={1}; password={2}; server={0}";
        public string CreateDDLScriptPath = @"Setup\CoreCreate.sql";
        public string DropDDLScriptPath = @"Setup\CoreDrop.sql";
        public string MigrationsPath = @"Setup\Migrations";
        public string WebConfigPath = "web.config";
        public string NorteNiaConfigPath = "nortenia.config";
        public string ConfigDatabaseTagName = "database";
        public string ConfigFtpServerTagName = "FTPServer";
        public string ConfigFtpPasswordTagName = "FTPPassword";
        public string ConfigFtpUserTagName = "FTPUser";
        public string ConfigFtpPathTagName = "FTPPath";
        public string ConfigConnectionStringAttributeName = "connectionString";

        public string CreateDatabaseDescription = "Creating database ...";
        public string ApplyDatabaseMigrationsDescription = "Creating database ...";
        public string GenerateDataDescription = "Generating data ...";
        public string CreateAccountsDescription = "Creating accounts ...";
        public string ModifyConfigDesription = "Modifying configuration files.";
        public string UpdateIndexDesription = "Updating lucene index.";

        public string ConnectionStringSuccessMessage = "Connection test completed successfully.";
        public string ConnectionStringErrorMessage = "Can not open database connection.";
    }
}
