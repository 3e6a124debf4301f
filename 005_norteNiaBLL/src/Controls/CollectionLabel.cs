/*
 * Label that shows one property of a set of business objects as a comma-separated list.
 * RetrieveData raises the retrieving event, which lets listeners set Condition. It then queries
 * only the named property column with that condition, stores the items and their count, sets Text
 * and raises the retrieved event. DefaultCondition and IsForceDataBind are only stored; the query
 * reads Condition alone.
 */
using System.Web.UI.WebControls;
using norteNia.DAL.Queries;
using norteNia.DAL.BusinessObjects;
using System.Collections.Generic;
using norteNia.DAL.Queries.Expressions;
using System;
using System.Text;
using System.Web;
using norteNia.DAL.MetaData;

namespace norteNia.BLL.Controls
{
    public class CollectionLabel<T> : System.Web.UI.WebControls.Label, ICollectionControl<T> where T: class, IBusinessObject, new()
    {
        private ICriterion defaultCondition;
        private ICriterion condition;
        private bool isForceDataBind;
        private List<T> currentItems;
        private int count;

        private string propertyName;
        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        private event EventHandler DataRetriving;
        private event EventHandler DataRetrieved;

        public void AddDataRetrievingListener(EventHandler listener)
        {
            DataRetriving += listener;
        }

        public void AddDataRetrievedListener(EventHandler listener)
        {
            DataRetrieved += listener;
        }

        public void RetrieveData()
        {
            FireDataRetrievingEvent();
            SelectQuery query = new SelectQuery();
            query.AddColumn(propertyName);
            query.Where = Condition;

            currentItems = Factory<T>.Current.GetItems(query);
            count = currentItems.Count;
            this.Text = GetRelatedItemsText(currentItems);
            FireDataRetrievedEvent();
        }

        /// <summary>
        /// Replaces the first item with the same primary key by the given entity and keeps its
        /// position. Returning right after the change stops the foreach from continuing over the
        /// modified list. CurrentItems is null until RetrieveData has run, so the loop needs a
        /// prior retrieval.
        /// </summary>
        public bool UpdateItem(T entity)
        {
            int pos = 0;
            foreach (T currentItem in CurrentItems)
            {
                if (currentItem.PrimaryKeyValue.Equals(entity.PrimaryKeyValue))
                {
                    CurrentItems.Remove(currentItem);
                    CurrentItems.Insert(pos, entity);
                    return true;
                }
                pos++;
            }
            return true;
        }

        public ICriterion DefaultCondition
        {
            get { return defaultCondition; }
            set { defaultCondition = value; }
        }

        public ICriterion Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        public bool IsForceDataBind
        {
            get { return isForceDataBind; }
            set { isForceDataBind = value; }
        }

        public List<T> CurrentItems
        {
            get { return currentItems; }
        }

        public int Count
        {
            get { return count; }
        }

        public void FireDataRetrievingEvent()
        {
            if (DataRetriving != null)
                DataRetriving(this, EventArgs.Empty);
        }

        public void FireDataRetrievedEvent()
        {
            if (DataRetrieved != null)
                DataRetrieved(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns an empty string when there are no items. Otherwise it appends each value
        /// followed by the delimiter and trims the last delimiter, so values a and b give "a, b".
        /// </summary>
        private string GetRelatedItemsText(IList<T> items)
        {
            if (items == null || items.Count == 0)
                return string.Empty;

            StringBuilder relatedItemsTextBuilder = new StringBuilder();
            string delim = ", ";
            foreach (T item in items)
            {
                // Each value is HTML-encoded, because a Label writes its Text without encoding. A
                // null property value is shown as empty text.
                relatedItemsTextBuilder.Append(HttpUtility.HtmlEncode(Convert.ToString(item.GetProperty(propertyName))));
                relatedItemsTextBuilder.Append(delim);
            }
            // Drops the ", " added after the last value. The empty case returned earlier, so the
            // builder holds at least one delimiter here.
            relatedItemsTextBuilder.Remove(relatedItemsTextBuilder.Length - delim.Length, delim.Length);
            return relatedItemsTextBuilder.ToString();
        }
    }
}
