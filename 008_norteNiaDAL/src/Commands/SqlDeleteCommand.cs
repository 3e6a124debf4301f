/*
 * Removes rows from the database, either for one business object or for every row matching a
 * criterion, and runs the delete through Database.Current. The item constructor leaves the mapping
 * unset so that it is read lazily from the item. The criterion constructor has no item to read it
 * from, so the caller must pass the mapping. Execute reports the outcome as a CommandResultInfo
 * instead of throwing, and Undo re-inserts the stored item with an InsertQuery.
 */
using norteNia.Core.Commands;
using norteNia.Core.Logging;
using norteNia.DAL.Common;
using norteNia.DAL.Queries;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;

namespace norteNia.DAL.Commands
{
    /// <summary>
    /// Delete items form database.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SqlDeleteCommand<T> : Command
        where T : class, IBusinessObject, new()
    {
        #region Readonly properties
        private readonly T item;
        private readonly ICriterion where;
        private IPropertyMapping mapping; 
        #endregion

        #region Properties
        public T Item
        {
            get { return item; }
        }

        public ICriterion Where
        {
            get { return where; }
        }

        public IPropertyMapping Mapping
        {
            get
            {
                // Read from the item once and cached; for a command built from a criterion, the
                // mapping passed to the constructor is returned unchanged.
                if (mapping == null && Item != null)
                {
                    mapping = Item.PropertyMapping;
                }
                return mapping;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SqlDeleteCommand&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public SqlDeleteCommand(T item)
        {
            this.item = item;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlDeleteCommand&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="where">The where statement.</param>
        /// <param name="mapping">Property mapping.</param>
        public SqlDeleteCommand(ICriterion where, IPropertyMapping mapping)
        {
            this.where = where;
            this.mapping = mapping;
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
                DeleteQuery query;
                // Item is null exactly when the criterion constructor was used, so this picks the
                // query form that matches how the command was built.
                if (Item != null)
                {
                    query = new DeleteQuery(Item);
                }
                else
                {
                    query = new DeleteQuery(Where);
                }
                Database.Current.ExecuteNonQuery(query, Mapping);
                return new CommandResultInfo(CommandResults.Success);
            }catch(System.Exception ex)
            {
                // Any exception from building or running the query is logged and its message
                // returned with an Error result, so callers must inspect the result rather than
                // catch.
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
                InsertQuery query = new InsertQuery(item);
                Database.Current.ExecuteNonQuery(query, Mapping);
            }catch(System.Exception ex)
            {
                Logger.LogException(ex);
            }
        }
	#endregion
    }
}
