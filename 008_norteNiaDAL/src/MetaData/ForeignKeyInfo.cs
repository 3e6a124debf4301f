/*
 * Describes one join between two tables: the main table with its primary key column, the related
 * table with its foreign key column, the join type, and the set of property columns that depend on
 * the join.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.DAL.MetaData.DataBase;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using Wintellect.PowerCollections;

namespace norteNia.DAL.MetaData
{
    public class ForeignKeyInfo
    {	
        private readonly TableInfo mainTable;
        private readonly TableInfo relatedTable;
        private readonly ColumnInfo primaryKey;
        private readonly ColumnInfo foreignKey;
        private readonly JoinTypes joinType;
        public TableInfo MainTable { get { return mainTable; } }
        public TableInfo RelatedTable { get { return relatedTable; } }
        public ColumnInfo PrimaryKey { get { return primaryKey; } }
        public ColumnInfo ForeignKey { get { return foreignKey; } }
        public JoinTypes JoinType { get { return joinType; } }
        /// <summary>
        /// Filled while metadata is built: each simple or composite field visited while this key is
        /// on the stack adds its property path here.
        /// </summary>
        private readonly Set<IColumn> dependencies = new Set<IColumn>();
        public Set<IColumn> Dependencies { get { return dependencies; } }

        /// <summary>
        /// Leaves the tables and columns null and JoinType at its default; Dependencies is still
        /// created.
        /// </summary>
        public ForeignKeyInfo()
        {
        }

        /// <summary>
        /// ComplexDBFieldInfo passes the related entity's table as the main table and the owning
        /// field's table as the related table.
        /// </summary>
        public ForeignKeyInfo(TableInfo mainTable, ColumnInfo primaryKey, TableInfo relatedTable, ColumnInfo foreignKey, JoinTypes joinType)
        {
            this.mainTable = mainTable;
            this.primaryKey = primaryKey;
            this.relatedTable = relatedTable;
            this.foreignKey = foreignKey;
            this.joinType = joinType;
        }
    }
}
