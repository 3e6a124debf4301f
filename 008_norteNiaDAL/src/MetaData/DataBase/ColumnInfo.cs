/*
 * Holds a database column name and an optional alias, and picks which of the two SQL should use.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries;

namespace norteNia.DAL.MetaData.DataBase
{
    public class ColumnInfo
    {
        private string columnName;

        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        private string alias;
        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        /// <summary>
        /// The alias wins when present, and a null or empty alias falls back to the column name.
        /// ("CUST_ID", "cid") gives "cid", and ("CUST_ID") gives "CUST_ID".
        /// </summary>
        public string SqlName
        {
            get
            {
				if(!string.IsNullOrEmpty(Alias))
				{
					return Alias;
				}
				return ColumnName;               
            }
        }

        /// <summary>
        /// The one-argument form leaves Alias null, so SqlName returns the column name.
        /// </summary>
        public ColumnInfo(string columnName)
        {
            this.columnName = columnName;
        }

        public ColumnInfo(string columnName, string alias)
        {
            this.columnName = columnName;
            this.alias = alias;
        }
		
    }
}
