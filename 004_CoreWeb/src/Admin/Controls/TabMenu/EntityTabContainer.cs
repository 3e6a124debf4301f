/*
 * Generic tab container that reads its current item from the entity bean for T in shared entity
 * storage. It forwards current-item change subscriptions to that bean, so the tabs follow
 * whichever entity storage says is being edited.
 */
using System;

using Core.DBO.Entity.GiftVouchers;

using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;


namespace Core.Web.Admin.Controls.TabMenu
{
    public class EntityTabContainer<T> : LightTabContainer<T> where T : class, IBusinessObject, new()
    {
        public virtual norteNia.BLL.Web.IEntityStorage EntityStorage
        {
            get { return Global.EntityStorage; }
        }

        public virtual IEntityBean<T> EntityBean
        {
            get
            {
                return EntityStorage.GetBean<T>();
            }
        }

        public override T CurrentItem
        {
            get
            {
                // Assumes storage holds a bean for T; the bean is looked up again on every access.
                return EntityBean.CurrentItem;
            }
        }

        public override void AddCurrentItemChangedHandler(EventHandler<norteNia.Core.EventArguments.EventArgs<T>> handler)
        {
            EntityBean.AddCurrentItemChangedHandler(handler);
        }

        public override void RemoveCurrentItemChangedHandler(EventHandler<norteNia.Core.EventArguments.EventArgs<T>> handler)
        {
            EntityBean.RemoveCurrentItemChangedHandler(handler);
        }
    }
}
