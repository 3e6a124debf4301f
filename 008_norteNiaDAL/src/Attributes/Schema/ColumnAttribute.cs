using System;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// Map business object property as db table's column
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        #region Properties
        /// <summary>
        /// Column and Alias stay null unless set in the attribute usage. Nothing here falls back to
        /// the property name.
        /// </summary>
        private String column;
        /// <summary>
        /// Gets or sets the column.
        /// </summary>
        /// <value>The column.</value>
        public String Column
        {
            get { return column; }
            set { column = value; }
        }

        private String alias;
        /// <summary>
        /// Gets or sets the alias.
        /// </summary>
        /// <value>The alias.</value>
        public String Alias
        {
            get { return alias; }
            set { alias = value; }
        } 
        #endregion
    }
}
