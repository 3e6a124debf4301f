/*
 * Inserts one business object and then marks it as stored: when its primary key is an identity,
 * the key assigned by the database is read back into the item, and IsNew is cleared. Undo deletes
 * the same item through a DeleteQuery built from it.
 */
using norteNia.Core.Commands;
using norteNia.Core.Logging;
using norteNia.DAL.Common;
using norteNia.DAL.Queries;
using norteNia.DAL.BusinessObjects;

namespace norteNia.DAL.Commands
{
    /// <summary>
    /// Insert item to database.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SqlInsertItemCommand<T> : Command
        where T : class, IBusinessObject, new()
    {
        #region Readonly properties
        private readonly T item; 
        #endregion

        #region Properties
        public T Item
        {
            get { return item; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlInsertItemCommand&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public SqlInsertItemCommand(T item)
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
                InsertQuery insertQuery = new InsertQuery(item);
                Database.Current.ExecuteNonQuery(insertQuery, item.PropertyMapping);
                // An identity key is generated by the database, so the item holds no key until
                // GetLastID fetches the latest one for the mapped table name; a non-identity key
                // is left as the caller set it.
                if (item.PropertyMapping.PrimaryKey.IsIdentity)
                {
                    item.PrimaryKeyValue = Database.Current.GetLastID<int>(item.PropertyMapping.Table.TableName);;
                }
                // Cleared only after the insert succeeded; if an exception is thrown, the catch
                // below returns Error and IsNew keeps its previous value.
                item.IsNew = false;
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
                DeleteQuery deleteItemQuery = new DeleteQuery(item);
                Database.Current.ExecuteNonQuery(deleteItemQuery, item.PropertyMapping);
            }catch(System.Exception ex)
            {
                Logger.LogException(ex);
            }
        } 
        #endregion
    }
}
