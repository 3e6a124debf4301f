using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.DAL.Common;
using SqlServer;

namespace Core.Tests.Shared
{
    /// <summary>
    /// A shop database made as the setup wizard makes it (the create script, then the migrations),
    /// on the SQL Server stand-in, in a temporary file.
    /// </summary>
    public class ShopDatabase : IDisposable
    {
        private static readonly string id = Guid.NewGuid().ToString("N");

        public static readonly string ConnectionString =
            "server=localhost; database=" + Path.Combine(Path.GetTempPath(), "shop-tests-" + id) + "; user id=shop; password=shop";

        public ShopDatabase()
        {
            // Under Mono the test host's config file is not read, so the configuration names the
            // stand-in directly, as the local run's database/databaseFactory does.
            DatabaseConfiguration database = new DatabaseConfiguration(new DatabaseXmlNode());
            database.DatabaseFactoryType = typeof(SqliteDbFactory);
            typeof(ConfigurationContainer).GetField("current", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new ConfigurationContainer(null, database, null, null, null, null));

            string setup = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setup");
            Database.Current.Connect(ConnectionString);
            Database.Current.ExecuteScalar(File.ReadAllText(Path.Combine(setup, "CoreCreate.sql")));
            List<string> migrations = new List<string>(Directory.GetFiles(Path.Combine(setup, "Migrations")));
            migrations.Sort();
            IDbTransaction transaction = Database.Current.CurrentConnection.BeginTransaction();
            foreach (string migration in migrations)
            {
                IDbCommand command = Database.Current.CurrentConnection.CreateCommand();
                command.CommandText = File.ReadAllText(migration);
                command.Transaction = transaction;
                command.ExecuteNonQuery();
            }
            transaction.Commit();
            Database.Current.Disconnect();
        }

        /// <summary>
        /// Database.Current belongs to the thread, and xunit may run each test on another one.
        /// </summary>
        public void Connect()
        {
            Database.Current.Connect(ConnectionString);
        }

        public void Dispose()
        {
            foreach (string file in Directory.GetFiles(Path.GetTempPath(), "shop-tests-" + id + "*"))
            {
                File.Delete(file);
            }
        }
    }
}
