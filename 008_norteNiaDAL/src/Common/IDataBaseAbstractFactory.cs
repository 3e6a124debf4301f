/*
 * Creates provider connections from connection strings, and commands bound to a connection.
 */
using System.Data;

namespace norteNia.DAL.Common
{
    public interface IDataBaseAbstractFactory
    {
        IDbConnection CreateConnection(string connectionString);

        IDbCommand CreateCommand(IDbConnection connection);
    }
}
