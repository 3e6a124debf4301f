/*
 * Holds one current business object per type T in session state, keyed by the type name plus a
 * configured suffix, and lets code subscribe to changes. The item lasts for the whole session.
 * Handlers are kept in HttpContext.Items, so they last only for the current request and must be
 * added again on each request.
 */
using System;
using System.Web;
using norteNia.Core.Constants;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.EventArguments;
using Core.Web.Constants;

namespace Core.Web.Objects
{
    public class SessionEntityBean <T> : norteNia.BLL.Web.IEntityBean<T>
        where T: class, IBusinessObject, new ()
    {
        #region Properties

        public T CurrentItem
        {
            get
            {
                return HttpContext.Current.Session[typeof(T).Name + Config<SessionKeys>.Current.Entity] as T;
            }

            set
            {
                // Because T is a class, this is a reference comparison. Assigning the same
                // instance stores nothing and fires no event.
                if (this.CurrentItem != value)
                {
                    HttpContext.Current.Session[typeof(T).Name + Config<SessionKeys>.Current.Entity] = value;

                    this.FireCurrentItemChangedEvent();
                }
            }
        }

        #endregion

        #region Events

        private static string CurrentItemChangedKey
        {
            get { return typeof(T).Name + Config<SessionKeys>.Current.Entity + "CurrentItemChanged"; }
        }

        public void AddCurrentItemChangedHandler(EventHandler<EventArgs<T>> handler)
        {
            // On the first subscription the lookup yields null, and combining null with a handler
            // gives just that handler. Removing the last handler leaves null.
            HttpContext.Current.Items[CurrentItemChangedKey] = (HttpContext.Current.Items[CurrentItemChangedKey] as EventHandler<EventArgs<T>>) + handler;
        }

        public void RemoveCurrentItemChangedHandler(EventHandler<EventArgs<T>> handler)
        {
            HttpContext.Current.Items[CurrentItemChangedKey] = (HttpContext.Current.Items[CurrentItemChangedKey] as EventHandler<EventArgs<T>>) - handler;
        }

        public void FireCurrentItemChangedEvent()
        {
            EventHandler<EventArgs<T>> eventHandler = HttpContext.Current.Items[CurrentItemChangedKey] as EventHandler<EventArgs<T>>;

            if (eventHandler != null)
            {
                // Handlers receive a null sender; the new current item arrives in the event
                // arguments.
                eventHandler(null, new EventArgs<T>(this.CurrentItem));
            }
        }
        #endregion
    }
}
