/*
 * Creates connections, with or without an explicit connection string, and data adapters around
 * select command text.
 */
using System.Data;

namespace norteNia.DAL.Common
{
    public interface IDbFactory
    {
        IDbConnection CreateConnection();

        IDbConnection CreateConnection(string connectionString);

        IDbDataAdapter CreateAdapter(string selectCommandText, IDbConnection connection);
    }
}
