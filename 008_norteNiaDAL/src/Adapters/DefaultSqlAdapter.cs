/*
 * Builds SQL Server statement text (SELECT, INSERT, UPDATE, DELETE, EXEC and a last-identity
 * query) from an IPropertyMapping, and fills business objects from IDataReader rows. Keywords come
 * from Config<SqlConstants>, while values go through FormatProvider, which must be set before
 * GenerateValue or the decrypting branch of Fill runs. Each public Generate method starts a
 * StringBuilder and appends fragments in a fixed clause order through the protected virtual
 * helpers, so a subclass can change one clause. Column, criterion and order objects write their
 * own SQL by calling back into this adapter with the same mapping. Encrypted properties are
 * encrypted in GenerateValue on the way out and decrypted in FillField on the way back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using log4net;
using Wintellect.PowerCollections;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.Constants;
using norteNia.DAL.Enums;
using norteNia.DAL.MetaData;
using norteNia.DAL.MetaData.DataBase;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;

namespace norteNia.DAL.Adapters
{
    public class DefaultSqlAdapter : ISqlAdapter
    {
        /// <summary>
        /// Named logger that receives fill timings, used only when the Database.LogPerfomance
        /// setting is on.
        /// </summary>
        private readonly ILog perfomanceLogger = LogManager.GetLogger("Perfomance");
        /// <summary>
        /// A new stopwatch is created at the start of each logged Fill and read at its end, so it
        /// lives on the instance between those two points.
        /// </summary>
        private Stopwatch timer;

        /// <summary>
        /// <see cref="ISqlAdapter" />
        /// </summary>
        public IDbFormatProvider FormatProvider
        {
            get;
            set;
        }

        /// <summary>
        /// <see cref="ISqlAdapter" />
        /// </summary>
        public virtual T Fill<T> (IDataReader reader, IPropertyMapping mapping)
            where T : class, IBusinessObject, new()
        {
            // Creates a fresh T and fills it through the three-argument overload.
            return Fill (new T (), reader, mapping);
        }

        public virtual IBusinessObject Fill (IDataReader reader, IPropertyMapping mapping)
        {
            // The mapping decides the concrete type, and T is IBusinessObject here, so the
            // performance log shows the interface name rather than the concrete type.
            return Fill<IBusinessObject> (mapping.CreateInstance (), reader, mapping);
        }

        /// <summary>
        /// <see cref="ISqlAdapter" />
        /// </summary>
        public virtual T Fill<T> (T item, IDataReader reader, IPropertyMapping mapping)
            where T : IBusinessObject
        {
            if (ConfigurationContainer.Current.Database.LogPerfomance) {
                timer = new Stopwatch ();
                timer.Start ();
                perfomanceLogger.DebugFormat ("Start fill entity (type - {0}).", typeof (T).FullName);
            }
            // Copies the current row into a dictionary keyed by column name, so each field below
            // can be looked up by name. A result set with two columns of the same name makes Add
            // throw ArgumentException.
            Dictionary<string, object> values = new Dictionary<string, object> ();
            for (int i = 0; i < reader.FieldCount; i++) {
                string name = reader.GetName (i);
                values.Add (name, reader [name]);
            }
            // Every mapped field is visited. Fields whose column is absent from the row keep the
            // value the item already had.
            foreach (IMetaInfo field in mapping) {
                FillField<T> (values, mapping, field, item);
            }
            if (ConfigurationContainer.Current.Database.LogPerfomance) {
                timer.Stop ();
                perfomanceLogger.DebugFormat ("Finish fill entity (type = {0}, elapsed time - {1} miliseconds).", typeof (T).FullName, timer.ElapsedMilliseconds);
            }
            return item;
        }

        /// <summary>
        /// Fill specified field.
        /// </summary>
        /// <typeparam name="T">Type of target entity.</typeparam>
        /// <param name="values">Dictionary of fetched values.</param>
        /// <param name="mapping">Property mapping data.</param>
        /// <param name="field">Mapped field that shloud be fill.</param>
        /// <param name="item">instance of <see cref="IBusinessObject" />.</param>
        private void FillField<T> (IDictionary<string, object> values, IPropertyMapping mapping, IMetaInfo field, T item)
            where T : IBusinessObject
        {
            // Only fields mapped to a database column are read, and all others are skipped.
            if (field.IsDBField) {
                object value = null;
                string aliasName = field.Column.Alias;
                // Without an alias, the column is expected under the property path with its dots
                // removed, for example "Customer.Name" is looked up as "CustomerName".
                if (string.IsNullOrEmpty (aliasName)) {
                    aliasName = field.PropertyName.Replace (".", string.Empty);
                }
                if (values.ContainsKey (aliasName)) {
                    // DBNull becomes null, and a null value is never assigned, so a NULL column
                    // leaves the property at its existing value.
                    if (values [aliasName] != DBNull.Value) {
                        value = values [aliasName];
                    }
                    // Decryption runs only for a non-null value of a type that EncryptionUtility
                    // treats as encryptable and only for a property the mapping marks as
                    // encrypted. The stored text is decrypted and then parsed back to the property
                    // type, which reverses GenerateValue.
                    if (value != null && EncryptionUtility.NeedToEncrypt (field.PropertyType)) {
                        if (mapping.IsPropertyEncrypted (field.PropertyName)) {
                            string decryptedValue = EncryptionUtility.Current.Decrypt (value.ToString ());
                            value = FormatProvider.ParseObject (decryptedValue, field.PropertyType);
                        }
                    }
                    if (value != null) {
                        mapping.SetPropertyValue (item, field.PropertyName, value);
                    }
                }
            }
        }

        /// <summary>
        /// <see cref="ISqlAdapter.GenerateColumnName"/>
        /// </summary>
        public string GenerateColumnName (TableInfo table, ColumnInfo column)
        {
            // Brackets both parts, for example table SqlName Orders and column Id give
            // [Orders].[Id].
            return string.Format ("[{0}].[{1}]", table.SqlName, column.ColumnName);
        }

        /// <summary>
        /// <see cref="ISqlAdapter.GenerateValue"/>
        /// </summary>
        public string GenerateValue (object value, Type valueType, string propertyName, IPropertyMapping mapping)
        {
            string valueStr;
            // A null value becomes the configured NULL literal, with no quotes, no encryption and
            // no N prefix.
            if (value == null) {
                valueStr = Config<SqlConstants>.Current.NullValue;
            } else {
                // The value is formatted to text, encrypted if the mapping requires it, then
                // escaped and wrapped in single quotes. Encryption happens before escaping, so the
                // cipher text is what gets escaped.
                if (EncryptionUtility.NeedToEncrypt (valueType) && mapping.IsPropertyEncrypted (propertyName)) {
                    valueStr = string.Format ("'{0}'", FormatProvider.Escape (EncryptionUtility.Current.Encrypt (FormatProvider.FormatObject (value))));
                } else {
                    valueStr = string.Format ("'{0}'", FormatProvider.Escape (FormatProvider.FormatObject (value)));
                }
                // String values get the T-SQL N prefix for a Unicode literal, for example "abc"
                // becomes N'abc' if Escape leaves it unchanged.
                if (valueType.Equals (typeof (string))) {
                    valueStr = string.Format ("N{0}", valueStr);
                }
            }
            return valueStr;
        }

        /// <summary>
        /// <see cref="ISqlAdapter.GenerateSelectQuery"/>
        /// </summary>
        public virtual string GenerateSelectQuery (SelectQuery query, IPropertyMapping mapping)
        {
            StringBuilder sql = new StringBuilder ();
            // Clauses are appended in this order: SELECT, optional TOP n, columns, FROM table with
            // optional alias, joins, WHERE, then ORDER BY.
            sql.AppendFormat ("{0} ", Config<SqlConstants>.Current.Select);
            if (query.MaxCount.HasValue) {
                sql.AppendFormat (" {0} {1} ", Config<SqlConstants>.Current.Top, query.MaxCount);
            }
            // With no explicit columns, the select list is built from every mapped field that
            // supplies a select column.
            if (query.Columns == null || query.Columns.Count == 0) {
                GenerateSelectAllColumnsList (sql, mapping);
            } else {
                GenerateSelectColumnsList (query.Columns, sql, mapping);
            }
            if (string.IsNullOrEmpty (mapping.Table.Alias)) {
                sql.AppendFormat (" {0} [{1}]", Config<SqlConstants>.Current.From, mapping.Table.TableName);
            } else {
                sql.AppendFormat (" {0} [{1}] as {2}", Config<SqlConstants>.Current.From, mapping.Table.TableName, mapping.Table.Alias);
            }
            GenerateJoins (query, sql, mapping);
            GenerateWhere (query, sql, mapping);
            // SQL Server rejects ORDER BY in a subquery unless TOP is present, so a subquery keeps
            // its order only when it has MaxCount. Top-level queries always get their order.
            if (!query.IsSubQuery || query.MaxCount.HasValue) {
                GenerateOrderBy (query, sql, mapping);
            }
            return sql.ToString ();
        }

        /// <summary>
        /// <see cref="ISqlAdapter.GenerateStoredProcedureCall"/>
        /// </summary>
        public virtual string GenerateStoredProcedureCall (StoredProcedureQuery query, IPropertyMapping mapping)
        {
            StringBuilder sql = new StringBuilder ();
            sql.AppendFormat ("{0} {1}", Config<SqlConstants>.Current.Execute, query.StoredProcedureName);
            // Arguments are appended as their text with no quoting or escaping, separated by
            // commas.
            bool firstArgument = true;
            foreach (object argument in query.Arguments) {
                sql.AppendFormat (firstArgument ? " {0}" : ", {0}", argument);
                firstArgument = false;
            }
            return sql.ToString ();
        }

        /// <summary>
        /// <see cref="ISqlAdapter.GenerateInsertQuery"/>
        /// </summary>
        public virtual string GenerateInsertQuery (InsertQuery query, IPropertyMapping mapping)
        {
            StringBuilder sql = new StringBuilder ();
            List<string> columns = new List<string> ();
            List<string> properties = new List<string> ();
            // Only database fields whose property name has no dot are inserted, so properties
            // reached through a related entity are left out.
            foreach (IMetaInfo field in mapping) {
                if (field.IsDBField && !field.PropertyName.Contains (".")) {
                    // The columns list holds mapping keys that GenerateInsertColumnsList turns
                    // into column names, and properties holds the names whose values are written.
                    // The two lists are emitted separately, so columns and values line up only
                    // when entries are added to both in step.
                    field.AddInsertColumn (mapping, query.Item, columns, properties);
                }
            }
            sql.AppendFormat ("{0} {1} [{2}] (", Config<SqlConstants>.Current.Insert, Config<SqlConstants>.Current.Into, mapping.Table.TableName);
            GenerateInsertColumnsList (columns, sql, mapping);
            sql.AppendFormat (") {0} (", Config<SqlConstants>.Current.Values);
            GenerateValuesList (properties, query.Item, sql, mapping);
            sql.AppendFormat (")");
            return sql.ToString ();
        }

        /// <summary>
        /// <see cref="ISqlAdapter.GenerateUpdateQuery"/>
        /// </summary>
        public virtual string GenerateUpdateQuery (UpdateQuery query, IPropertyMapping mapping)
        {
            StringBuilder sql = new StringBuilder ();
            sql.AppendFormat ("{0} [{1}] {2} ", Config<SqlConstants>.Current.Update, mapping.Table.TableName, Config<SqlConstants>.Current.Set);
            // An explicit Values list limits the SET clause to those properties. Otherwise every
            // directly mapped field of the item is written.
            if (query.Values != null) {
                GenerateSet (query.Values, sql, mapping);
            } else {
                GenerateSetAll (sql, mapping, query.Item);
            }
            GenerateWhere (query, sql, mapping);
            return sql.ToString ();
        }

        /// <summary>
        /// <see cref="ISqlAdapter.GenerateDeleteQuery"/>
        /// </summary>
        public virtual string GenerateDeleteQuery (DeleteQuery query, IPropertyMapping mapping)
        {
            StringBuilder sql = new StringBuilder ();
            // The trailing space after the table name separates it from the WHERE text, which
            // GenerateWhere appends without a leading space.
            sql.AppendFormat ("{0} {1} [{2}] ", Config<SqlConstants>.Current.Delete, Config<SqlConstants>.Current.From, mapping.Table.TableName);
            GenerateWhere (query, sql, mapping);
            return sql.ToString ();
        }

        public virtual string GenerateGetLastIDScript (string tableName)
        {
            // Doubling single quotes keeps the name inside the string literal, for example O'Brien
            // becomes O''Brien. IDENT_CURRENT returns the last identity value generated for that
            // table in any session.
            string escapedName = tableName == null ? tableName : tableName.Replace ("'", "''");
            return string.Format ("select cast(IDENT_CURRENT('{0}') as bigint)", escapedName);
        }

        #region Generate fragments

        /// <summary>
        /// Generates the select all columns list.
        /// </summary>
        /// <param name="sql">The SQL.</param>
        /// <param name="mapping">The mapping.</param>
        protected virtual void GenerateSelectAllColumnsList (StringBuilder sql, IPropertyMapping mapping)
        {
            // Fields that return no select column are skipped, so they never appear in the list.
            List<IColumn> columns = new List<IColumn> ();
            foreach (IMetaInfo field in mapping) {
                IColumn selectColumn = field.GetSelectColumn ();
                if (selectColumn != null) {
                    columns.Add (selectColumn);
                }
            }
            GenerateSelectColumnsList (columns, sql, mapping);
        }

        /// <summary>
        /// Generates the select columns list.
        /// </summary>
        /// <param name="columns">The columns.</param>
        /// <param name="sql">The SQL.</param>
        /// <param name="mapping">The mapping.</param>
        protected virtual void GenerateSelectColumnsList (ICollection<IColumn> columns, StringBuilder sql, IPropertyMapping mapping)
        {
            // A comma goes after every column except the last. An empty collection appends
            // nothing.
            int counter = 0;
            foreach (IColumn column in columns) {
                sql.Append (column.BuildSql (this, mapping));
                if (counter != columns.Count - 1) {
                    sql.Append (", ");
                }
                counter++;
            }
        }

        /// <summary>
        /// Generates the insert columns list.
        /// </summary>
        /// <param name="columns">The columns.</param>
        /// <param name="sql">The SQL.</param>
        /// <param name="mapping">The mapping.</param>
        protected virtual void GenerateInsertColumnsList (ICollection<string> columns, StringBuilder sql, IPropertyMapping mapping)
        {
            int counter = 0;
            foreach (string column in columns) {
                // Each entry is a mapping key, resolved to its bracketed database column name.
                sql.AppendFormat ("[{0}]", mapping [column].Column.ColumnName);
                if (counter != columns.Count - 1) {
                    sql.Append (", ");
                }
                counter++;
            }
        }

        /// <summary>
        /// Generates the values list.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <param name="item">The item.</param>
        /// <param name="sql">The SQL.</param>
        /// <param name="mapping">The mapping.</param>
        protected virtual void GenerateValuesList (ICollection<string> properties, IBusinessObject item, StringBuilder sql, IPropertyMapping mapping)
        {
            int counter = 0;
            foreach (string property in properties) {
                // Each value passes through GenerateValue, so the rules for NULL, encryption,
                // quoting and the N prefix apply to inserts.
                object value = mapping.GetPropertyValue (item, property);
                sql.Append (GenerateValue (value, mapping [property].PropertyType, property, mapping));
                if (counter != properties.Count - 1) {
                    sql.Append (", ");
                }
                counter++;
            }
        }

        private static string JoinToString (JoinTypes type)
        {
            // Any JoinTypes value other than these three returns an empty string, which leaves a
            // join with no keyword.
            string str = string.Empty;
            if (type == JoinTypes.LeftJoin) {
                str = Config<SqlConstants>.Current.LeftJoin;
            }
            if (type == JoinTypes.RightJoin) {
                str = Config<SqlConstants>.Current.RightJoin;
            }
            if (type == JoinTypes.InnerJoin) {
                str = Config<SqlConstants>.Current.InnerJoin;
            }
            return str;
        }

        protected virtual void GenerateTablesList (IEnumerable<TableInfo> tables)
        {
        }

        protected virtual void GenerateJoins (SelectQuery query, StringBuilder sql, IPropertyMapping mapping)
        {
            bool joinRealized;
            // Every foreign key of the mapping becomes a join unless CheckForeignKeyDependencies
            // decides the query does not use it.
            foreach (ForeignKeyInfo foreignKey in mapping.ForeignKeys) {
                joinRealized = CheckForeignKeyDependencies (query, foreignKey);
                if (joinRealized) {
                    if (string.IsNullOrEmpty (foreignKey.MainTable.Alias)) {
                        // Without an alias this gives, for example, " <join keyword> [Customers]
                        // on [Customers].[Id] = [Orders].[CustomerId]". With an alias, the alias
                        // replaces the bracketed table name after "as" and in the condition.
                        sql.AppendFormat (" {0} [{1}] on [{1}].[{2}] = [{3}].[{4}]",
                                          JoinToString (foreignKey.JoinType),
                                          foreignKey.MainTable.TableName,
                                          foreignKey.PrimaryKey.SqlName,
                                          foreignKey.RelatedTable.SqlName,
                                          foreignKey.ForeignKey.SqlName);
                    } else {
                        sql.AppendFormat (" {0} [{1}] as {2} on {2}.[{3}] = [{4}].[{5}]",
                                          JoinToString (foreignKey.JoinType),
                                          foreignKey.MainTable.TableName,
                                          foreignKey.MainTable.Alias,
                                          foreignKey.PrimaryKey.SqlName,
                                          foreignKey.RelatedTable.SqlName,
                                          foreignKey.ForeignKey.SqlName);
                    }
                }
            }
        }

        /// <summary>
        /// Generates the where.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="sql">The SQL.</param>
        /// <param name="mapping">The mapping.</param>
        protected virtual void GenerateWhere (SelectQuery query, StringBuilder sql, IPropertyMapping mapping)
        {
            // Paging by StartIndex is expressed as a filter rather than an offset. Rows are
            // excluded whose primary key is among the first StartIndex rows under the same filter
            // and order.
            if (query.Where != null || query.StartIndex != 0) {
                ICriterion criterion = query.Where;
                if (query.StartIndex != 0) {
                    // For example, StartIndex 20 adds "pk NOT IN (SELECT TOP 20 pk ... WHERE
                    // <filter> ORDER BY <order>)". The subquery has MaxCount set, so
                    // GenerateSelectQuery keeps its ORDER BY.
                    SelectQuery subQuery = new SelectQuery (true);
                    subQuery.AddColumn (new PropertyColumn (mapping.PrimaryKey.PropertyName));
                    subQuery.Where = query.Where;
                    subQuery.Order = query.Order;
                    subQuery.MaxCount = query.StartIndex;
                    if (criterion == null) {
                        criterion = Expression.NotIn (mapping.PrimaryKey.PropertyName, subQuery);
                    } else {
                        criterion = Expression.And (criterion, Expression.NotIn (mapping.PrimaryKey.PropertyName, subQuery));
                    }
                }
                if (criterion != null) {
                    string where = criterion.BuildExpression (this, mapping);
                    // A criterion that builds to an empty string adds no WHERE keyword at all.
                    if (!string.IsNullOrEmpty (where)) {
                        sql.AppendFormat (" {0} {1}", Config<SqlConstants>.Current.Where, where);
                    }
                }
            }
        }

        /// <summary>
        /// Generates the where.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="sql">The SQL.</param>
        /// <param name="mapping">The mapping.</param>
        protected virtual void GenerateWhere (DeleteQuery query, StringBuilder sql, IPropertyMapping mapping)
        {
            if (query.Where != null) {
                // The delete filter is wrapped as "primary key IN (SELECT primary key WHERE
                // filter)", so it is resolved through a SELECT over the mapping, with its joins.
                // This reassigns query.Where on the passed query.
                SelectQuery subQuery = new SelectQuery (true);
                subQuery.AddColumn (new PropertyColumn (mapping.PrimaryKey.PropertyName));
                subQuery.Where = query.Where;
                query.Where = Expression.In (mapping.PrimaryKey.PropertyName, subQuery);
                sql.AppendFormat ("{0} {1}", Config<SqlConstants>.Current.Where, query.Where.BuildExpression (this, mapping));
            }
        }

        /// <summary>
        /// Generates the where.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="sql">The SQL.</param>
        /// <param name="mapping">The mapping.</param>
        protected virtual void GenerateWhere (UpdateQuery query, StringBuilder sql, IPropertyMapping mapping)
        {
            if (query.Where != null) {
                // No leading space is added, because GenerateSet always ends with one.
                sql.AppendFormat ("{0} {1}", Config<SqlConstants>.Current.Where, query.Where.BuildExpression (this, mapping));
            }
        }

        /// <summary>
        /// Generates the set.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="sql">The SQL.</param>
        /// <param name="mapping">The mapping.</param>
        protected virtual void GenerateSet (List<KeyValuePair<string, object>> values, StringBuilder sql, IPropertyMapping mapping)
        {
            int counter = 0;
            foreach (KeyValuePair<string, object> value in values) {
                // Writes "ColumnName = value" with the column name unbracketed. Items are
                // separated by ", ", and the last is followed by a single space that separates it
                // from WHERE.
                sql.AppendFormat ("{0} = {1}", mapping [value.Key].Column.ColumnName, GenerateValue (value.Value, mapping [value.Key].PropertyType, value.Key, mapping));
                if (counter != values.Count - 1) {
                    sql.Append (", ");
                } else {
                    sql.Append (" ");
                }
                counter++;
            }
        }

        /// <summary>
        /// Generates the set all.
        /// </summary>
        /// <param name="sql">The SQL.</param>
        /// <param name="mapping">The mapping.</param>
        /// <param name="item">The item.</param>
        protected virtual void GenerateSetAll (StringBuilder sql, IPropertyMapping mapping, IBusinessObject item)
        {
            List<KeyValuePair<string, object>> columnData = new List<KeyValuePair<string, object>> ();
            foreach (IMetaInfo field in mapping) {
                // Applies the same filter as inserts, so only directly mapped database fields are
                // updated.
                if (field.IsDBField && !field.PropertyName.Contains (".")) {
                    field.AddUpdateColumn (mapping, item, columnData);
                }
            }
            GenerateSet (columnData, sql, mapping);
        }

        /// <summary>
        /// Generates the order by.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="sql">The SQL.</param>
        /// <param name="mapping">The mapping.</param>
        protected virtual void GenerateOrderBy (SelectQuery query, StringBuilder sql, IPropertyMapping mapping)
        {
            if (query.Order != null) {
                // The order object writes its own expression using this adapter and the mapping.
                sql.AppendFormat (" {0} {1}", Config<SqlConstants>.Current.OrderBy, query.Order.BuildExpression (this, mapping));
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Checks the foreign key dependencies.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="foreignKey">The foreign key.</param>
        /// <returns></returns>
        private bool CheckForeignKeyDependencies (SelectQuery query, ForeignKeyInfo foreignKey)
        {
            // Joins are kept by default; only with OptimizeJoins and explicit columns is a join
            // dropped when no selected, filter or order column depends on it.
            bool joinNeeded = true;
            if (ConfigurationContainer.Current.Database.OptimizeJoins && query.Columns != null && query.Columns.Count > 0) {
                joinNeeded = false;
                foreach (IColumn column in query.Columns) {
                    if (foreignKey.Dependencies.Contains (column)) {
                        joinNeeded = true;
                        break;
                    }
                }
                if (!joinNeeded && query.Where != null) {
                    foreach (IColumn column in query.Where.GetRequiredColumns ()) {
                        if (foreignKey.Dependencies.Contains (column)) {
                            joinNeeded = true;
                            break;
                        }
                    }
                }
                if (!joinNeeded && query.Order != null) {
                    foreach (IOrderExpression order in query.Order.GetInnerExpressions ()) {
                        // Only plain Order expressions are checked, by wrapping their property
                        // name in a new PropertyColumn. Other order expression kinds never keep a
                        // join by themselves.
                        if (order is Order && foreignKey.Dependencies.Contains (new PropertyColumn (((Order) order).Property.PropertyName))) {
                            joinNeeded = true;
                            break;
                        }
                    }
                }
            }
            return joinNeeded;
        }

        #endregion

    }
}
