/*
 * Adapts the shared Factory<T>.Current instance to the IDataSource<T> contract, forwarding each
 * query, count, delete and property-mapping request unchanged. It holds no state of its own, so
 * separate instances behave alike; ListingControl gives one to its grid during initialization.
 */
using System.Collections.Generic;
using norteNia.Controls.Collections;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using System.Collections;

using norteNia.DAL.MetaData;

namespace norteNia.BLL.Controls
{
    public class FactoryDataSource<T> : IDataSource<T>
        where T : class, IBusinessObject, new()
    {
        public List<T> GetItems(ICriterion condition, IOrderExpression order, int startRowIndex, int maximumRowsCount)
        {
            // startRowIndex and maximumRowsCount pass through as paging bounds with no checking
            // here.
            return Factory<T>.Current.GetItems(condition, order, startRowIndex, maximumRowsCount);
        }

        public List<T> GetItems(SelectQuery query)
        {
            return Factory<T>.Current.GetItems(query);
        }

        public int GetCount(ICriterion condition)
        {
            return Factory<T>.Current.GetCount(condition);
        }

        /// <summary>
        /// Deletion works either by criterion or by an explicit item collection; both return the
        /// factory's command result.
        /// </summary>
        public CommandResultInfo Delete(ICriterion condition)
        {
            return Factory<T>.Current.Delete(condition);
        }

        public CommandResultInfo Delete(ICollection<T> items)
        {
            return Factory<T>.Current.Delete(items);
        }

        public IPropertyMapping PropertyMapping
        {
            get { return Factory<T>.Current.PropertyMapping; }
        }
    }
}
