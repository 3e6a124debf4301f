// Stand-in for Microsoft SQL Server (norteNia.DAL.Common.MsSqlDbFactory with System.Data.SqlClient),
// which cannot run here. Chosen by the type in the configuration's database/databaseFactory element;
// its connections run the same T-SQL on an SQLite file through Mono.Data.Sqlite (TSqlTranslator).
// The connection string is SQL Server's ("server=..; database=Shop; user id=..; password=.."): the
// database names the file (Shop.sqlite in the site's App_Data, or a full path); the rest is ignored.
using System.Data;
using Mono.Data.Sqlite;
using norteNia.DAL.Common;

namespace SqlServer
{
    public class SqliteDbFactory : IDbFactory
    {
        public IDbConnection CreateConnection()
        {
            return new TSqlConnection();
        }

        public IDbConnection CreateConnection(string connectionString)
        {
            return new TSqlConnection { ConnectionString = connectionString };
        }

        public IDbDataAdapter CreateAdapter(string selectCommandText, IDbConnection connection)
        {
            var command = (TSqlCommand)connection.CreateCommand();
            command.CommandText = selectCommandText;
            return new SqliteDataAdapter(command.Translated());
        }
    }
}
