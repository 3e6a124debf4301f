/*
 * Holds a table name and an optional alias, with SqlName choosing which one to emit.
 */
namespace norteNia.DAL.MetaData.DataBase
{
    public class TableInfo
    {
        private string tableName;

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        private string alias;
        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        /// <summary>
        /// Returns the alias when set and otherwise the table name; an empty alias behaves like no
        /// alias.
        /// </summary>
        public string SqlName
        {
            get 
			{
				if(!string.IsNullOrEmpty(Alias))
				{
					return Alias;
				}
				return TableName;
			}
        }
        
        /// <summary>
        /// Alias stays null here, so SqlName returns the table name.
        /// </summary>
        public TableInfo(string tableName)
        {
            this.tableName = tableName;
        }

        public TableInfo(string tableName, string alias)
        {
            this.tableName = tableName;
            this.alias = alias;
        }        
    }
}
