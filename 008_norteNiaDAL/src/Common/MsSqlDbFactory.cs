/*
 * Implements IDbFactory for SQL Server by returning SqlClient connections and data adapters.
 */
using System.Data;
using System.Data.SqlClient;

namespace norteNia.DAL.Common
{
    /// <summary>
    /// Creates MS SQL Server connections and adapters.
    /// </summary>
    public class MsSqlDbFactory : IDbFactory
    {
        #region IDbFactory Members
        public IDbConnection CreateConnection()
        {
            return new SqlConnection();
        }

        public IDbConnection CreateConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }

        public IDbDataAdapter CreateAdapter(string selectCommandText, IDbConnection connection)
        {
            // The adapter is built from the select text and the connection; the "as" cast yields
            // null rather than throwing when a connection of another type is passed.
            return new SqlDataAdapter(selectCommandText, connection as SqlConnection);
        }
        #endregion
    }
}
