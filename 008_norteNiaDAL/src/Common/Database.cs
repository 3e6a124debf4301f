using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using log4net;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;

namespace norteNia.DAL.Common
{
    /// <summary>
    /// Runs queries on the current connection. Each web request, or each thread outside a request,
    /// has its own instance and connection. Connections come from the configured
    /// <see cref="IDbFactory"/>, SQL text from the configured <see cref="ISqlAdapter"/> and values
    /// are formatted by the configured <see cref="IDbFormatProvider"/>; with no type configured,
    /// SQL Server is used.
    /// </summary>
    public class Database
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(Database));
        private static readonly object contextKey = new object();

        [ThreadStatic]
        private static Database threadCurrent;

        private readonly IDbFactory factory;
        private readonly ISqlAdapter sqlAdapter;
        private readonly IDbFormatProvider formatProvider;
        private IDbConnection currentConnection;

        public static Database Current
        {
            get
            {
                HttpContext context = HttpContext.Current;
                // A thread of its own (e.g. the setup's installer) keeps its own instance even
                // where it sees the request's context, whose end closes the request's connection.
                if (context == null || !System.Threading.Thread.CurrentThread.IsThreadPoolThread)
                {
                    return threadCurrent ?? (threadCurrent = new Database());
                }
                Database database = context.Items[contextKey] as Database;
                if (database == null)
                {
                    database = new Database();
                    context.Items[contextKey] = database;
                }
                return database;
            }
        }

        private Database()
        {
            DatabaseConfiguration configuration = ConfigurationContainer.Current.Database;
            factory = (IDbFactory)Activator.CreateInstance(configuration.DatabaseFactoryType ?? typeof(MsSqlDbFactory));
            formatProvider = configuration.FormatProviderType == null
                ? DataBaseFormatProvider.Current
                : (IDbFormatProvider)Activator.CreateInstance(configuration.FormatProviderType);
            sqlAdapter = (ISqlAdapter)Activator.CreateInstance(configuration.SqlAdapterType ?? typeof(DefaultSqlAdapter));
            sqlAdapter.FormatProvider = formatProvider;
        }

        public IDbConnection CurrentConnection
        {
            get { return currentConnection; }
        }

        public ISqlAdapter SqlAdapter
        {
            get { return sqlAdapter; }
        }

        public IDbFormatProvider FormatProvider
        {
            get { return formatProvider; }
        }

        /// <summary>
        /// Opens a connection with the configured connection string.
        /// </summary>
        public void Connect()
        {
            Connect(ConfigurationContainer.Current.Database.ConnectionString);
        }

        /// <summary>
        /// Closes the current connection, if any, and opens a new one.
        /// </summary>
        public void Connect(string connectionString)
        {
            Disconnect();
            currentConnection = factory.CreateConnection(connectionString);
            currentConnection.Open();
        }

        /// <summary>
        /// Does nothing when no connection is open.
        /// </summary>
        public void Disconnect()
        {
            if (currentConnection != null)
            {
                currentConnection.Dispose();
                currentConnection = null;
            }
        }

        public List<T> ExecuteList<T>(ISqlQuery query, IPropertyMapping mapping)
            where T : class, IBusinessObject, new()
        {
            List<T> result = new List<T>();
            using (IDbCommand command = CreateCommand(query.GenrateSql(sqlAdapter, mapping)))
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    result.Add(sqlAdapter.Fill<T>(reader, mapping));
                }
            }
            return result;
        }

        public List<IBusinessObject> ExecuteList(ISqlQuery query, IPropertyMapping mapping)
        {
            List<IBusinessObject> result = new List<IBusinessObject>();
            using (IDbCommand command = CreateCommand(query.GenrateSql(sqlAdapter, mapping)))
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    result.Add(sqlAdapter.Fill(reader, mapping));
                }
            }
            return result;
        }

        public int ExecuteNonQuery(ISqlQuery query, IPropertyMapping mapping)
        {
            return ExecuteNonQuery(query.GenrateSql(sqlAdapter, mapping));
        }

        public int ExecuteNonQuery<T>(ISqlQuery query)
            where T : class, IBusinessObject, new()
        {
            return ExecuteNonQuery(query, EntityInfo<T>.Current);
        }

        public int ExecuteNonQuery(string sql)
        {
            using (IDbCommand command = CreateCommand(sql))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A NULL result (e.g. SUM over no rows) gives default(T).
        /// </summary>
        public T ExecuteScalar<T>(ISqlQuery query, IPropertyMapping mapping)
        {
            return ToScalar<T>(ExecuteScalar(query.GenrateSql(sqlAdapter, mapping)));
        }

        public object ExecuteScalar(string sql)
        {
            using (IDbCommand command = CreateCommand(sql))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Reads the last identity value generated for the table.
        /// </summary>
        public T GetLastID<T>(string tableName)
        {
            return ToScalar<T>(ExecuteScalar(sqlAdapter.GenerateGetLastIDScript(tableName)));
        }

        private IDbCommand CreateCommand(string sql)
        {
            if (currentConnection == null)
            {
                throw new DBException("Database connection is not open.");
            }
            logger.Debug(sql);
            IDbCommand command = currentConnection.CreateCommand();
            command.CommandText = sql;
            return command;
        }

        private static T ToScalar<T>(object value)
        {
            if (value == null || value is DBNull)
            {
                return default(T);
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
