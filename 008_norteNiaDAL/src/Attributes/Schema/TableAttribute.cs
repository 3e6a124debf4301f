using System;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// Maps business object as db table, or view if IsView property ovverided. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        #region Public Fields
        /// <summary>
        /// The only required value. Alias, EntityTitle, IsView and IsDebugable are optional named
        /// arguments on the attribute usage.
        /// </summary>
        private readonly String tableName;
        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        public String TableName
        {
            get { return tableName; }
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

        private String entityTitle;
        /// <summary>
        /// Gets or sets the entity title.
        /// </summary>
        /// <value>The entity title.</value>
        public String EntityTitle
        {
            get { return entityTitle; }
            set { entityTitle = value; }
        }

        /// <summary>
        /// False by default, so the type is mapped as a table unless IsView = true is set.
        /// </summary>
        private bool isView;
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TableAttribute"/> is view.
        /// </summary>
        /// <value><c>true</c> if this is view; otherwise, <c>false</c>.</value>
        public Boolean IsView
        {
            get { return isView; }
            set { isView = value; }
        }

        /// <summary>
        /// Defaults to true, unlike IsView, so an entity is debugable unless this is turned off
        /// explicitly.
        /// </summary>
        private Boolean isDebugable = true;
        /// <summary>
        /// Gets or sets a value indicating whether this entity is debugable.
        /// </summary>
        /// <value><c>true</c> if this entity is debugable; otherwise, <c>false</c>.</value>
        public Boolean IsDebugable
        {
            get { return isDebugable; }
            set { isDebugable = value; }
        } 
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TableAttribute"/> class.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        public TableAttribute(String tableName)
        {
            this.tableName = tableName;
        }
        #endregion
    }
}
