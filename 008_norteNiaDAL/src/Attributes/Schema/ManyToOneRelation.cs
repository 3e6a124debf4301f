using System;
using norteNia.DAL.Enums;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// PURPOSE: This atribute describes reference between main table and lookup table.
    /// </summary>
	
	[AttributeUsage (AttributeTargets.Property)]
	
	public class ManyToOneRelation : Attribute
    {
		/// <summary>
		/// Defaults to a left join unless the six-argument constructor sets another type.
		/// </summary>
		private JoinTypes joinType = JoinTypes.LeftJoin;
        /// <summary>
        /// Defaults to true.
        /// </summary>
        private bool parseInnerProperties = true;

        /// <summary>
        /// Gets or sets the name of the foreign key property.
        /// </summary>
        /// <value>The name of the foreign key field.</value>
		public string ForeignKeyFieldName {
			get;
			set;
		}

        /// <summary>
        /// Gets or sets the name of the primary key property.
        /// </summary>
        /// <value>The name of the primary key field.</value>
		public string PrimaryKeyFieldName {
			get;
			set;
		}

        /// <summary>
        /// Gets or sets the name of the main table.
        /// </summary>
        /// <value>The name of the main table.</value>
		public string MainTableName {
			get;
			set;
		}

        /// <summary>
        /// Holds JoinType meta data info 
        /// </summary>
		public JoinTypes JoinType {
            get
            {
                return joinType;
            }
            set
            {
                joinType = value;
            }
		}

        /// <summary>
        /// Gets or sets the alias name of the main table.
        /// </summary>
        /// <value>The name of the main table alias.</value>
		public string MainTableAlias {
			get;
			set;
		}

        /// <summary>
        /// Gets or sets the name of the primary key property.
        /// </summary>
        /// <value>The name of the primary key property.</value>
		public string PrimaryKeyPropertyName {
			get;
			set;
		}

        /// <summary>
        /// True unless set otherwise.
        /// </summary>
        public bool ParseInnerProperties {
            get
            {
                return parseInnerProperties;
            }
            set
            {
                parseInnerProperties = value;
            }
        }

		/// <summary>
		/// Constructor for a <see cref="Schema.ManyToOneRelation" />
		/// usually left joins
		/// </summary>
		/// <param name="foreignKeyFieldName">Name of the foreign key field.</param>
		/// <param name="primaryKeyFieldName">Name of the primary key field.</param>
		/// <param name="mainTableName">Name of the main table.</param>
		/// <param name="primaryKeyPropertyName">Name of the primary key property.</param>
		public ManyToOneRelation(string foreignKeyFieldName, string primaryKeyFieldName, string mainTableName, string primaryKeyPropertyName) {
			ForeignKeyFieldName = foreignKeyFieldName;
			PrimaryKeyFieldName = primaryKeyFieldName;
			MainTableName = mainTableName;
			PrimaryKeyPropertyName = primaryKeyPropertyName;
		}

		/// <summary>
		/// Constructor for a <see cref="Schema.ManyToOneRelation" />
		/// </summary>
        /// <param name="foreignKeyFieldName">Name of the foreign key field.</param>
        /// <param name="primaryKeyFieldName">Name of the primary key field.</param>
        /// <param name="mainTableName">Name of the main table.</param>
		/// <param name="primaryKeyPropertyName">Name of the primary key property.</param>
		/// <param name="mainTableAlias">Name of the main table alias.</param>
		/// <param name="joinType">Type of the join.</param>
		public ManyToOneRelation(string foreignKeyFieldName, string primaryKeyFieldName, string mainTableName, string primaryKeyPropertyName, string mainTableAlias, JoinTypes joinType) {
			// Sets both the alias and the join type; a null or empty alias gives unaliased join
			// SQL in the adapter.
			ForeignKeyFieldName = foreignKeyFieldName;
			MainTableName = mainTableName;
			PrimaryKeyFieldName = primaryKeyFieldName;
			PrimaryKeyPropertyName = primaryKeyPropertyName;
			MainTableAlias = mainTableAlias;
			this.joinType = joinType;
		}
	}
}
