/*
 * Generic factory for searchable business objects that keeps a search index in step with them.
 * UpdateIndex and RemoveIndex both resolve the indexer from the IoC container on each call and do
 * nothing if the resolve returns null. Any exception thrown while indexing is caught rather than
 * passed on to the caller. Before being dropped, it is logged at error level, followed by each of
 * its inner exceptions.
 */
using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.IoC;
using norteNia.Core.Logging;
using norteNia.Core.Search;
using Core.DBO.Entity;

namespace Core.DBO.Service
{
    public class CoreDataService<T> : Factory<T> where T : class, IBusinessObject, ISearchableItem, new()
    {
        public void UpdateIndex(T item)
        {
            // Resolved on every call rather than cached, so the indexer currently registered is
            // the one used.
            ISeacrhIndexer<ISearchableItem> searchService = IoC.Resolve<ISeacrhIndexer<ISearchableItem>>();
            if (searchService != null)
            {
                try
                {
                    searchService.RewriteItem(item);
                }
                catch (Exception e)
                {
                    // Records the outer exception's type, message and stack trace.
                    Logger.LogFormat(log4net.Core.Level.Error, "Error has occured during indexing item (Exception Type - {0}, Message - {1}, \r\nStack Trace - {2}).",
                        e.GetType(), e.Message, e.StackTrace);
                    // Walks the InnerException chain so that each nested cause is logged with its
                    // own stack trace, outermost first.
                    for (Exception iex = e.InnerException; iex != null; iex = iex.InnerException)
                    {
                        Logger.LogFormat(log4net.Core.Level.Error, "Error has occured during indexing item (Exception Type - {0}, Message - {1}, \r\nStack Trace - {2}).",
                            iex.GetType(), iex.Message, iex.StackTrace);
                    }
                }
            }
        }

        public void RemoveIndex(T item)
        {
            // Same resolution and null check as in UpdateIndex.
            ISeacrhIndexer<ISearchableItem> searchService = IoC.Resolve<ISeacrhIndexer<ISearchableItem>>();
            if (searchService != null)
            {
                try
                {
                    // Failures are handled exactly as in UpdateIndex, so a removal error never
                    // reaches the caller.
                    searchService.RemoveItem(item);
                }
                catch (Exception e)
                {
                    Logger.LogFormat(log4net.Core.Level.Error, "Error has occured during indexing item (Exception Type - {0}, Message - {1}, \r\nStack Trace - {2}).",
                        e.GetType(), e.Message, e.StackTrace);
                    for (Exception iex = e.InnerException; iex != null; iex = iex.InnerException)
                    {
                        Logger.LogFormat(log4net.Core.Level.Error, "Error has occured during indexing item (Exception Type - {0}, Message - {1}, \r\nStack Trace - {2}).",
                            iex.GetType(), iex.Message, iex.StackTrace);
                    }
                }
            }
        }
    }
}
