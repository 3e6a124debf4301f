/*
 * Builds ADO.NET connections and commands of concrete provider types. It exposes them through
 * IDataBaseAbstractFactory by explicit interface methods that forward to the typed methods.
 */
using System;
using System.Data;
using System.Data.Common;

namespace norteNia.DAL.Common
{    
    public class DataBaseGenericFactory<TConnection, TCommand> : IDataBaseAbstractFactory
        where TConnection : class, IDbConnection
        where TCommand : class, IDbCommand
    {
        #region IDataBaseAbstractFactory Members

        IDbConnection IDataBaseAbstractFactory.CreateConnection(string connectionString)
        {
            return CreateConnection(connectionString);
        }

        IDbCommand IDataBaseAbstractFactory.CreateCommand(IDbConnection connection)
        {
            // The as-cast turns a connection of another type into null, so callers must pass a
            // TConnection.
            return CreateCommand(connection as TConnection);
        }
        #endregion

        #region Specified ovverided methods
        public TConnection CreateConnection(string connectionString)
        {
            // Reflection needs a public TConnection constructor taking the connection string; if
            // there is none, that shows only when this runs.
            return Activator.CreateInstance(typeof(TConnection), connectionString) as TConnection;
        }
        public TCommand CreateCommand(TConnection connection)
        {
            // The command comes from the connection itself and so is bound to it; the as-cast
            // yields null if the provider returns another command type.
            return connection.CreateCommand() as TCommand;
        }
        #endregion
    }
}
