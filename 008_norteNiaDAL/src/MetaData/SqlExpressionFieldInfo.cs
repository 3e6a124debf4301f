/*
 * Describes an entity property whose value is computed by a SQL expression rather than read from a
 * column. It produces a select column that embeds the expression under an alias and, while
 * metadata is indexed, passes the columns it depends on to every enclosing foreign key.
 */
using System;
using System.Reflection;
using log4net;
using Wintellect.PowerCollections;
using norteNia.DAL.MetaData.DataBase;
using norteNia.DAL.Queries.Expressions;

namespace norteNia.DAL.MetaData
{
    public class SqlExpressionFieldInfo : FieldInfo
    {
        private readonly string sqlExpression = string.Empty;
        private readonly Set<IColumn> dependecies = new Set<IColumn>();

        public Set<IColumn> Dependecies
        {
            get
            {
                return dependecies;
            }
        }

        public SqlExpressionFieldInfo(PropertyInfo property, string sqlExpression, TableInfo table)
            : base(property)
        {
            this.sqlExpression = sqlExpression;
            Table = table;
        }

        public override bool IsDBField
        {
            get { return true; }
        }

        public override ColumnInfo Column
        {
            get
            {
                if (base.Column == null)
                {
                    // Dots are removed from the alias, so property "Address.City" gets the alias
                    // "AddressCity".
                    string alias = PropertyName.Replace(".", string.Empty);
                    base.Column = new ColumnInfo(PropertyName, alias);
                }
                return base.Column;
            }
        }

        public override IColumn GetSelectColumn()
        {
            // sqlExpression is a format string whose {0} receives the table's SQL name: "{0}.A +
            // {0}.B" with table t gives "(t.A + t.B) as Alias"; any other literal braces in it
            // must be doubled.
            string expr = string.Format(sqlExpression, Table.SqlName);
            return new NativeSqlColumn(string.Format("({0}) as {1}", expr, Column.Alias));
        }

        public override void AddMetaInfo(string currentPrefix, IMetaDataIndex metaDataIndex, Set<Type> types, System.Collections.Generic.Stack<ForeignKeyInfo> foreignKeys)
        {
            base.AddMetaInfo(currentPrefix, metaDataIndex, types, foreignKeys);

            // Runs after base registration and adds the dependency set to each foreign key
            // currently on the stack.
            foreach (ForeignKeyInfo fk in foreignKeys)
            {
                fk.Dependencies.AddMany(Dependecies);
            }
        }
    }
}
