/*
 * A tab that is usable only for an existing, saved owner item unless ActiveForNewEntity is set.
 * Subclasses supply the current item and hook its change event, added in OnInit and removed in
 * OnUnload. Enabled reports false for a missing or new item. On each change the tab refreshes and
 * rebinds its data if it is the active, enabled tab.
 */
using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Tabs;
using norteNia.Core.EventArguments;

namespace norteNia.BLL.Controls
{
    public abstract class LightTabItem<T> : TabItem
        where T : class, IBusinessObject, new()
    {
        private bool activeForNewEntity;
        public abstract T CurrentItem { get; }

        public abstract void AddCurrentItemChangedHandler(EventHandler<EventArgs<T>> handler);
        public abstract void RemoveCurrentItemChangedHandler(EventHandler<EventArgs<T>> handler);

        public bool ActiveForNewEntity
        {
            get { return activeForNewEntity; }
            set { activeForNewEntity = value; }
        }

        /// <summary>
        ///  Enabled property is true when the owner entity is not empty and it is not a new record.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // With ActiveForNewEntity false, a null or new CurrentItem forces false regardless
                // of the stored value; otherwise the base value decides.
                if (!ActiveForNewEntity)
                    if (CurrentItem == null || CurrentItem.IsNew) return false;
                return base.Enabled;
            }
            set { base.Enabled = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            AddCurrentItemChangedHandler(CurrentItemChanged);

            base.OnInit(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            Refresh(CurrentItem);
        }

        protected override void OnUnload(EventArgs e)
        {
            base.OnUnload(e);

            RemoveCurrentItemChangedHandler(CurrentItemChanged);
        }

        private void CurrentItemChanged(object sender, EventArgs<T> args)
        {
            Refresh(args.Item);
            // Rebinding only when active and enabled avoids loading data for a tab that is not
            // shown or cannot be used.
            if (Active && Enabled)
                ForceDataBind();
        }

        public void Refresh(T item)
        {
            // A value derived from the item is written only while the enabled field is null and
            // ActiveForNewEntity is false; a non-null stored value is kept as it is.
            if (!ActiveForNewEntity && enabled == null)
                Enabled = (item != null && !item.IsNew);
        }
    }
}
