namespace norteNia.Controls.Collections
{
    using System.Collections.Generic;
    using norteNia.Core.Commands;
    using norteNia.DAL.Queries;
    using norteNia.DAL.Queries.Expressions;
    using norteNia.DAL.Queries.Orders;

    /// <summary>
    /// Represents an object, that is used as data source for data driven controls.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IDataSource<T>
    {
        /// <summary>
        /// Requests, sorts and filters data.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="order">The order.</param>
        /// <param name="startRowIndex">The start row index.</param>
        /// <param name="maximumRowsCount">The maximum rows count.</param>
        /// <returns>List of requested objects.</returns>
        List<T> GetItems(ICriterion condition, IOrderExpression order, int startRowIndex, int maximumRowsCount);

        /// <summary>
        /// Overload taking a prepared SelectQuery instead of a separate condition, order and row
        /// range.
        /// </summary>
        List<T> GetItems(SelectQuery query);

        /// <summary>
        /// Gets the total objects count.
        /// </summary>
        /// <param name="condition">Specifys if some records should not be counted. can be null reference.</param>
        /// <returns>Total objects count.</returns>
        int GetCount(ICriterion condition);

        /// <summary>
        /// Deletes every record matching the condition. The outcome is reported in the returned
        /// CommandResultInfo.
        /// </summary>
        CommandResultInfo Delete(ICriterion condition);

        /// <summary>
        /// Deletes exactly the given items, with the outcome reported the same way.
        /// </summary>
        CommandResultInfo Delete(ICollection<T> items);        
    }
}
