// Stand-in for System.Data.SqlClient.SqlCommand (Microsoft SQL Server): runs a T-SQL batch on
// SQLite, statement by statement, after TSqlTranslator; keeps the stored procedures of the
// setup scripts in the table sqlserver_procedures and runs them on "exec".
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class TSqlCommand : IDbCommand
    {
        private const string ProceduresTable =
            "create table if not exists sqlserver_procedures (name text primary key collate nocase, parameters text, body text)";

        private readonly SqliteCommand command = new SqliteCommand();
        private TSqlConnection connection;

        public TSqlCommand(TSqlConnection connection)
        {
            Connection = connection;
            CommandType = CommandType.Text;
        }

        public string CommandText { get; set; }

        /// <summary>
        /// This value is stored but never read: CommandText always runs as a T-SQL batch, so
        /// setting StoredProcedure does not make a bare name run as a procedure, as it does in
        /// SqlCommand.
        /// </summary>
        public CommandType CommandType { get; set; }

        public UpdateRowSource UpdatedRowSource { get; set; }

        public int CommandTimeout
        {
            get { return command.CommandTimeout; }
            set { command.CommandTimeout = value; }
        }

        public IDbConnection Connection
        {
            get { return connection; }
            set
            {
                connection = (TSqlConnection)value;
                command.Connection = connection == null ? null : connection.Inner;
            }
        }

        public IDataParameterCollection Parameters
        {
            get { return command.Parameters; }
        }

        public IDbTransaction Transaction
        {
            get { return command.Transaction; }
            set { command.Transaction = (SqliteTransaction)value; }
        }

        public int ExecuteNonQuery()
        {
            int rows = 0;
            foreach (var statement in Translate(CommandText))
            {
                // Negative counts are clamped to 0, so this never returns the -1 that SqlCommand
                // gives for a batch without an insert, update or delete.
                rows += Math.Max(0, NonQuery(statement));
            }
            return rows;
        }

        public IDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        /// <summary>All statements but the last run first; the last one gives the rows.</summary>
        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            // Unlike SqlCommand, the reader holds only the rows of the last statement; selects
            // earlier in the batch give no result sets to move to with NextResult.
            return new TSqlDataReader(Translated().ExecuteReader(behavior));
        }

        public object ExecuteScalar()
        {
            using (var reader = ExecuteReader())
            {
                return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
            }
        }

        /// <summary>Runs the batch but its last statement and returns the SQLite command for that one.</summary>
        internal SqliteCommand Translated()
        {
            var statements = Translate(CommandText);
            for (int i = 0; i < statements.Count - 1; i++)
            {
                NonQuery(statements[i]);
            }
            var last = statements.Count == 0 ? null : statements[statements.Count - 1];
            if (last != null && last.Kind == TSqlStatementKind.ExecProcedure)
            {
                var body = Translate(ProcedureSql(last));
                for (int i = 0; i < body.Count - 1; i++)
                {
                    NonQuery(body[i]);
                }
                last = body[body.Count - 1];
            }
            if (last == null || last.Kind != TSqlStatementKind.Sql)
            {
                if (last != null) NonQuery(last);
                last = new TSqlStatement { Sql = "select null where 0" };
            }
            command.CommandText = last.Sql;
            return command;
        }

        private int NonQuery(TSqlStatement statement)
        {
            switch (statement.Kind)
            {
                case TSqlStatementKind.CreateProcedure:
                    return Procedures("insert or replace into sqlserver_procedures (name, parameters, body) values (@name, @parameters, @body)",
                        statement.ProcedureName, string.Join(",", statement.Parameters), statement.Body);
                case TSqlStatementKind.DropProcedure:
                    return Procedures("delete from sqlserver_procedures where name = @name", statement.ProcedureName, null, null);
                case TSqlStatementKind.ExecProcedure:
                    int rows = 0;
                    foreach (var inner in Translate(ProcedureSql(statement)))
                    {
                        rows += NonQuery(inner);
                    }
                    return rows;
                default:
                    command.CommandText = statement.Sql;
                    return command.ExecuteNonQuery();
            }
        }

        private List<TSqlStatement> Translate(string tsql)
        {
            return TSqlTranslator.Translate(tsql, BitColumns());
        }

        /// <summary>The names of the tables' bit columns, read again whenever the schema has changed.</summary>
        private ICollection<string> BitColumns()
        {
            using (var schema = new SqliteCommand("pragma schema_version", connection.Inner, command.Transaction))
            {
                long version = Convert.ToInt64(schema.ExecuteScalar());
                if (version != connection.BitColumnsVersion)
                {
                    connection.BitColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    schema.CommandText = "select c.name from sqlite_master t, pragma_table_info(t.name) c where t.type = 'table' and c.type = 'bit' collate nocase";
                    using (var reader = schema.ExecuteReader())
                    {
                        while (reader.Read()) connection.BitColumns.Add(reader.GetString(0));
                    }
                    connection.BitColumnsVersion = version;
                }
            }
            return connection.BitColumns;
        }

        private SqliteCommand ProceduresCommand(string sql)
        {
            var procedures = new SqliteCommand(ProceduresTable, connection.Inner, command.Transaction);
            procedures.ExecuteNonQuery();
            procedures.CommandText = sql;
            return procedures;
        }

        private int Procedures(string sql, string name, string parameters, string body)
        {
            using (var procedures = ProceduresCommand(sql))
            {
                procedures.Parameters.Add(new SqliteParameter("@name", name));
                procedures.Parameters.Add(new SqliteParameter("@parameters", parameters));
                procedures.Parameters.Add(new SqliteParameter("@body", body));
                return procedures.ExecuteNonQuery();
            }
        }

        private string ProcedureSql(TSqlStatement exec)
        {
            using (var procedures = ProceduresCommand("select parameters, body from sqlserver_procedures where name = @name"))
            {
                procedures.Parameters.Add(new SqliteParameter("@name", exec.ProcedureName));
                using (var reader = procedures.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        // A missing procedure throws SqliteException rather than the SqlException
                        // that SqlCommand throws, so code that catches SqlException does not catch
                        // it.
                        throw new SqliteException(string.Format("Could not find stored procedure '{0}'.", exec.ProcedureName));
                    }
                    var parameters = new List<string>(reader.GetString(0).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    return TSqlTranslator.ProcedureSql(reader.GetString(1), parameters, exec.Arguments);
                }
            }
        }

        public IDbDataParameter CreateParameter()
        {
            return command.CreateParameter();
        }

        public void Cancel()
        {
            command.Cancel();
        }

        /// <summary>
        /// This does nothing, whereas SqlCommand prepares the command on the server.
        /// </summary>
        public void Prepare()
        {
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }
}
