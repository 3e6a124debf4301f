/*
 * Contract for a control that shows a collection of business objects filtered by criteria. Callers
 * set DefaultCondition and Condition, register retrieving and retrieved listeners, and then call
 * RetrieveData. CurrentItems and Count expose what was loaded. UpdateItem reports its outcome for
 * one entity as a bool.
 */
using System;
using System.Collections.Generic;

using norteNia.Core.EventArguments;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Commands;
using norteNia.DAL.Queries.Expressions;

namespace norteNia.BLL.Controls
{
    /// <summary>
    /// Provides ability to collection exemplars (methods may differ)
    /// </summary>
    public interface ICollectionControl<T>
        where T:class, IBusinessObject, new()
    {

        ICriterion DefaultCondition { get;set;}
        ICriterion Condition { get;set;}
        void AddDataRetrievingListener(EventHandler listener);
        void AddDataRetrievedListener(EventHandler listener);
        void RetrieveData();
        bool IsForceDataBind { get;set;}
        bool UpdateItem(T entity);
        List<T> CurrentItems { get;}
        int Count { get;}
    }

}
