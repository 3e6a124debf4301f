/*
 * Shows a tab container only while an owner item exists, and moves activation off a tab that has
 * become disabled. Subclasses supply the current item and wire its change notification; the
 * handler is added in OnInit and removed in OnUnload. Visibility is recomputed on each change and
 * each prerender. When a change disables the active tab, the first enabled tab becomes active, or
 * the container is hidden if none is enabled.
 */
using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.EventArguments;
using norteNia.Controls.Tabs;

namespace norteNia.BLL.Controls
{
    public abstract class LightTabContainer<T> : TabContainer
        where T : class, IBusinessObject, new()
    {
        public abstract T CurrentItem { get; }

        public abstract void AddCurrentItemChangedHandler(EventHandler<EventArgs<T>> handler);
        public abstract void RemoveCurrentItemChangedHandler(EventHandler<EventArgs<T>> handler);

        protected override void OnInit(EventArgs e)
        {
            // The handler is subscribed before the base initialization runs.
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
            if (ActiveItem != null && !ActiveItem.Enabled)
            {
                // Cleared first so it stays null when the loop finds no enabled tab.
                ActiveItemIndex = null;
                int i = 0;
                foreach (ITabItem tabItem in Items)
                {
                    if (tabItem.Enabled)
                    {
                        ActiveItemIndex = i;
                        break;
                    }
                    i++;
                }

                if (ActiveItemIndex.HasValue)
                {
                    UpdateItemsActiveState(ActiveItemIndex.Value);
                    // The newly active tab is rebound so it shows data for the changed item.
                    ActiveItem.ForceDataBind();
                }
                else
                    Visible = false;
            }
        }

        public void Refresh(T item)
        {
            // Visibility depends only on item presence; a null item hides the whole container.
            Visible = (item != null);
        }
    }
}
