/*
 * Runs a prebuilt UpdateQuery together with its property mapping through Database.Current, unlike
 * the item commands, which build their query from a business object. Failures are logged and
 * turned into an Error CommandResultInfo carrying the exception message, so callers read the
 * result rather than catch.
 */
using norteNia.Core.Commands;
using norteNia.Core.Logging;
using norteNia.DAL.Common;
using norteNia.DAL.Queries;
using norteNia.DAL.MetaData;

namespace norteNia.DAL.Commands
{
    /// <summary>
    /// Update item
    /// </summary>
    public class SqlUpdateCommand : Command
    {
        #region Properties
        private UpdateQuery query;

        /// <summary>
        /// Settable, and Execute reads the field at call time, so the query can be replaced before
        /// executing again.
        /// </summary>
        public UpdateQuery Query
        {
            get { return query; }
            set { query = value; }
        }
        private IPropertyMapping mapping;

        /// <summary>
        /// Passed alongside the query to ExecuteNonQuery; replace it together with Query when the
        /// new query targets a different mapping.
        /// </summary>
        public IPropertyMapping Mapping
        {
            get { return mapping; }
            set { mapping = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SqlUpdateCommand"/> class.
        /// </summary>
        /// <param name="query">The update query.</param>
        /// <param name="mapping">Property mapping.</param>
        public SqlUpdateCommand(UpdateQuery query, IPropertyMapping mapping)
        {
            this.query = query; ;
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
            try
            {
                Database.Current.ExecuteNonQuery(query, mapping);
                return new CommandResultInfo(CommandResults.Success);
            }
            catch (System.Exception ex)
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
        } 
        #endregion
    }
}
