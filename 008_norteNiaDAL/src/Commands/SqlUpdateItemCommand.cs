/*
 * Updates one business object while keeping what its row held before, so that Undo can write it
 * back. Execute first selects the stored row by primary key and keeps the first match as the
 * rollback copy. It then runs an UpdateQuery built from the item. Undo runs an UpdateQuery built
 * from that copy, using the item's mapping, so Execute has to run before Undo.
 */
using norteNia.Core.Commands;
using norteNia.Core.Logging;
using norteNia.DAL.Common;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries;
using norteNia.DAL.BusinessObjects;

namespace norteNia.DAL.Commands
{
    /// <summary>
    /// Update item
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SqlUpdateItemCommand<T> : Command
        where T : class, IBusinessObject, new()
    {
        #region Readonly properties
        private readonly T item; 
        #endregion

        #region Private fields
        /// <summary>
        /// Holds the state loaded from the database just before the update; each Execute that finds
        /// the row overwrites it.
        /// </summary>
        private T rolbackCopy; 
        #endregion

        #region Properties
        public T Item
        {
            get { return item; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SqlUpdateItemCommand&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public SqlUpdateItemCommand(T item)
        {
            this.item = item;
        } 
        #endregion

        #region Overrided Methods
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns></returns>
        public override CommandResultInfo Execute()
        {
                try{
                SelectQuery selectQuery = new SelectQuery();
                // Filters by equality between the mapped primary-key property name and the item's
                // current key value.
                selectQuery.AddWhereClause(Expression.Equal(item.PropertyMapping.PrimaryKey.PropertyName, item.PrimaryKeyValue));
                System.Collections.Generic.List<T> items = Database.Current.ExecuteList<T>(selectQuery, item.PropertyMapping);
                // If no row has the item's key, the command returns an Error naming the item
                // through its string form and attempts no update.
                if (items.Count > 0)
                {
                    rolbackCopy = items[0];
                }
                else
                {
                    return new CommandResultInfo(CommandResults.Error, string.Format("Item \"{0}\" does not exist in current database.", item));
                }
                UpdateQuery updateItemQuery = new UpdateQuery(item);
                Database.Current.ExecuteNonQuery(updateItemQuery, item.PropertyMapping);
                return new CommandResultInfo(CommandResults.Success);
            }catch(System.Exception ex)
            {
                Logger.LogException(ex);
                return new CommandResultInfo(CommandResults.Error, ex.Message);
            }
        }

        /// <summary>
        /// Undoes the command.
        /// </summary>
        public override void Undo()
        {
           try{
                UpdateQuery updateItemQuery = new UpdateQuery(rolbackCopy);
                Database.Current.ExecuteNonQuery(updateItemQuery, item.PropertyMapping);
            }catch(System.Exception ex)
            {
                Logger.LogException(ex);
            }
        } 
        #endregion
    }
}
