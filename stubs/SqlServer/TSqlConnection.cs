// Stand-in for System.Data.SqlClient.SqlConnection (Microsoft SQL Server): an SQLite connection
// that takes SQL Server's connection string and hands out commands that translate T-SQL.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class TSqlConnection : IDbConnection
    {
        private readonly SqliteConnection connection = new SqliteConnection();
        private string connectionString = string.Empty;
        internal ICollection<string> BitColumns;
        internal long BitColumnsVersion = -1;

        internal SqliteConnection Inner
        {
            get { return connection; }
        }

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? string.Empty;
                connection.ConnectionString = SqliteConnectionString(connectionString);
            }
        }

        public int ConnectionTimeout
        {
            get { return connection.ConnectionTimeout; }
        }

        public string Database
        {
            get { return connection.Database; }
        }

        public ConnectionState State
        {
            get { return connection.State; }
        }

        /// <summary>
        /// "database=Shop" names the file Shop.sqlite in the data directory (the site's App_Data);
        /// a full path is taken as it is. Server, user and password mean nothing to SQLite.
        /// </summary>
        public static string SqliteConnectionString(string sqlServerConnectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = sqlServerConnectionString };
            object database;
            if (!builder.TryGetValue("database", out database) && !builder.TryGetValue("initial catalog", out database))
            {
                return sqlServerConnectionString;
            }
            string file = (string)database;
            if (!Path.IsPathRooted(file))
            {
                string directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
                Directory.CreateDirectory(directory);
                file = Path.Combine(directory, file);
            }
            if (!Path.HasExtension(file))
            {
                file += ".sqlite";
            }
            return "Data Source=" + file;
        }

        public void Open()
        {
            connection.Open();
            // SQL Server checks foreign keys and waits for locks; SQLite does so only when asked.
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "pragma foreign_keys = on; pragma busy_timeout = 30000";
                command.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            connection.Close();
        }

        public IDbTransaction BeginTransaction()
        {
            return connection.BeginTransaction();
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            return connection.BeginTransaction(il);
        }

        public void ChangeDatabase(string databaseName)
        {
            connection.ChangeDatabase(databaseName);
        }

        public IDbCommand CreateCommand()
        {
            return new TSqlCommand(this);
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
