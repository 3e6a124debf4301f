/*
 * Generic tab item that mirrors the container: its current item comes from T's bean in shared
 * entity storage, and handlers for current-item changes are added to and removed from that bean
 * directly.
 */
using System;

using Core.DBO.Entity.GiftVouchers;

using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;


namespace Core.Web.Admin.Controls.TabMenu
{
    public class EntityTabItem<T> : LightTabItem<T> where T : class, IBusinessObject, new()
    {
        public virtual norteNia.BLL.Web.IEntityStorage EntityStorage
        {
            get { return Global.EntityStorage; }
        }

        public virtual IEntityBean<T> EntityBean
        {
            get
            {
                // The storage property is virtual, so a subclass can swap the source of the bean.
                return EntityStorage.GetBean<T>();
            }
        }

        public override T CurrentItem
        {
            get
            {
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
