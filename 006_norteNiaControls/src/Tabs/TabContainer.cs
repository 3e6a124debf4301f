/*
 * A tab control that hosts tab items as its child controls. It keeps the active tab index in state
 * stored under a configured key, and keeps scroll settings in view state for a div-based renderer.
 * During OnInit the items are added as children, and their Activate events are wired so that the
 * raising item becomes active. If no usable active item exists, the first enabled item is chosen.
 * On postback the scroll offset posted in a hidden form field is copied into session. Assigning
 * Items after OnInit rebuilds the children, while assigning it before only stores the list.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;

using norteNia.Controls.Renderers;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using System.Collections.Specialized;
using norteNia.Core.EventArguments;

#endregion

namespace norteNia.Controls.Tabs
{
	public class TabContainer : BaseControl, ITabContainer
	{
        public TabsConfig Config { get { return Config<TabsConfig>.Current; } }

        private List<ITabItem> items = new List<ITabItem>();
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual List<ITabItem> Items
        {
            get { return items; }
            set 
            { 
                items = value;
                if (initialized)
                    AddItemsToTheControl();
            }
        }

        /// <summary>
        /// Clearing Controls first makes a new Items list replace the old tabs rather than add to
        /// them. Each item is cast to TabItem, so a list holding another ITabItem type throws
        /// InvalidCastException here.
        /// </summary>
        private void AddItemsToTheControl()
        {
            Controls.Clear();
            foreach (TabItem item in Items)
            {
                Controls.Add(item);
                item.Activate += ItemActivateHandler;
            }
            var madeActive = false;
            // If MakeEnabledItemActive succeeds, the ActiveItemIndex setter has already refreshed
            // every Active flag, so the second step is skipped. For example, with three items, a
            // stored index of 1 and item 1 disabled, index 0 becomes active if item 0 is enabled.
            if (ActiveItem == null || !ActiveItem.Enabled)
                madeActive = MakeEnabledItemActive();
            if (!madeActive && ActiveItemIndex != null)
                UpdateItemsActiveState(ActiveItemIndex.Value);
        }

        public int? ActiveItemIndex
        {
            // Returns null when nothing was saved under the key. Setting null stores null and
            // leaves the items' Active flags as they were.
            get { return StateContainsItem<int?>(Config.ActiveTabSessionKey) ? LoadItem<int?>(Config.ActiveTabSessionKey) : null; }
            set 
            { 
                SaveItem(Config.ActiveTabSessionKey, value);
                if (value != null) UpdateItemsActiveState(value.Value);
            }
        }

        public ITabItem ActiveItem
        {
            get
            {
                if (ActiveItemIndex != null && Items.Count > 0)
                {
                    var activeItemIndex = ActiveItemIndex.Value;
                // A stored index past the end falls back to the first item. With three items and a
                // stored index of 5, Items[0] is returned.
                return Items[activeItemIndex > Items.Count -1 ? 0 : activeItemIndex];
                }
                return null;
            }
            set 
            {
                // The position of the first item equal to the value is saved. A value not in the
                // list, null included, changes nothing.
                int index = 0;
                foreach (TabItem item in Items)
                {
                    if (item.Equals(value))
                    {
                        ActiveItemIndex = index;
                        break;
                    }
                    index++;
                }
            }
        }

        private const string pixelsScrolledPerTimeIntervalKey = "pixelsScrolledPerTimeIntervalKey";

        private const string timeIntervalForScrollingKey = "timeIntervalForScrollingKey";

        private const string widthKey = "widthKey";

        private const string widthPriorityKey = "widthPriorityKey";

        private const string scrollerButtonsVisibilityTypeKey = "scrollerButtonsVisibilityTypeKey";

        private void ItemActivateHandler(object sender, EventArgs<ITabItem> e)
        {
            // Going through the ActiveItem setter both saves the new index and updates every
            // item's Active flag.
            ActiveItem = e.Item as TabItem;
        }

        /// <summary>
        /// Exactly the item at the given position becomes active and all others inactive. An index
        /// outside the list leaves every item inactive.
        /// </summary>
        protected void UpdateItemsActiveState(int activeItemIndex)
        {
            var index = 0;
            foreach (TabItem item in Items)
            {
                if (index == activeItemIndex)
                    item.Active = true;
                else
                    item.Active = false;
                index++;
            }
        }

        /// <summary>
        /// Returns false for an empty list or when every item is disabled, leaving the saved index
        /// unchanged.
        /// </summary>
        private bool MakeEnabledItemActive()
        {
            var index = 0;
            foreach (TabItem item in Items)
            {
                if (item.Enabled)
                {
                    ActiveItemIndex = index;
                    return true;
                }
                index++;
            }
            return false;
        }

        private void SaveItemsState(NameValueCollection requestForm)
        {
            int scrollableAreaShift;
            // A missing or non-numeric field value leaves the stored shift untouched.
            if (int.TryParse(requestForm[ScrollableAreaShiftHiddenFieldName], out scrollableAreaShift))
                ScrollableAreaShift = scrollableAreaShift;
        }

        /// <summary>
        /// The key is the hidden field ID, which starts with ClientID, so each container on a page
        /// keeps its own shift in session.
        /// </summary>
        private string ScrollableAreaShiftKey { get { return ScrollableAreaShiftHiddenFieldID; } }


        IList ITabContainer.Items
        {
            get { return Items; }
            // A list of any other type is copied into a new list of tab items.
            set { Items = value as List<ITabItem> ?? (value == null ? null : value.Cast<ITabItem>().ToList()); }
        }

        ITabItem ITabContainer.ActiveItem
        {
            get { return ActiveItem; }
            set { ActiveItem = value as TabItem; }
        }

        public int PixelsScrolledPerTimeInterval
        {
            get
            {
                var pixels = ViewState[pixelsScrolledPerTimeIntervalKey];
                if (pixels != null)
                    return (int)pixels;
                // Defaults to 10 until a value is set.
                return 10;
            }
            set { ViewState[pixelsScrolledPerTimeIntervalKey] = value; }
        }

        public int TimeIntervalForScrolling
        {
            get
            {
                var time = ViewState[timeIntervalForScrollingKey];
                if (time != null)
                    return (int)time;
                return 10;
            }
            set { ViewState[timeIntervalForScrollingKey] = value; }
        }

        public int? ScrollableAreaWidth
        {
            get { return (int?)ViewState[widthKey]; }
            set { ViewState[widthKey] = value; }
        }

        /// <summary>
        /// Sums each item's explicit width, or its estimated width when none is set. Widths of 100,
        /// none with an estimate of 80, and 50 give 230.
        /// </summary>
        public int ScrollableAreaEstimatedWidth
        {
            get 
            {
                var width = 0;
                foreach (ITabItem item in items)
                {
                    if (item.Width != null)
                        width += item.Width.Value;
                    else width += item.EstimatedWidth;
                }
                return width;
            }
        }

        public WidthPriority WidthPriority
        {
            get
            {
                var widthPriority = ViewState[widthPriorityKey];
                if (widthPriority != null)
                    return (WidthPriority)widthPriority;
                return WidthPriority.ExplicitClientEstimated;
            }
            set { ViewState[widthPriorityKey] = value; }
        }

        public int ScrollableAreaShift
        {
            get
            {
                // Session holds the shift across requests and pages; it reads as 0 until a
                // postback supplies one.
                var shift = Session[ScrollableAreaShiftKey];
                if (shift != null)
                    return (int) shift;
                return 0;
            }
            set { Session[ScrollableAreaShiftKey] = value; }
        }

        public ScrollerButtonsVisibilityType ScrollerButtonsVisibilityType
        {
            get
            {
                var visibility = ViewState[scrollerButtonsVisibilityTypeKey];
                if (visibility != null)
                    return (ScrollerButtonsVisibilityType) visibility;
                return ScrollerButtonsVisibilityType.Auto;
            }
            set { ViewState[scrollerButtonsVisibilityTypeKey] = value; }
        }

        /// <summary>
        /// Concatenates ClientID, the configured delimiter and the configured field ID. The same
        /// string serves as the field's name, which is what Request.Form is read by.
        /// </summary>
        public string ScrollableAreaShiftHiddenFieldID { get { return ClientID + Config.ItemsDelimeter + Config.ScrollableAreaShiftHiddenFieldID; } }

        public string ScrollableAreaShiftHiddenFieldName { get { return ScrollableAreaShiftHiddenFieldID; } }

        public override IControlRenderer Renderer
        {
            set
            {
                // Renderers not derived from TabContainerDivRenderer are rejected, and an accepted
                // one receives a back-reference to this container before the base stores it.
                var renderer = value as TabContainerDivRenderer;
                if (renderer == null)
                    throw new ArgumentException("Renderer for TabContainer should extend TabContainerDivRenderer.");
                renderer.Container = this;
                base.Renderer = value;
            }
        }

        public override IControlRenderer DefaultRenderer
        {
            // A new renderer instance is created on every read.
            get { return new TabContainerDivRenderer(); }
        }

        private bool initialized;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The flag is set before the items are added so that later Items assignments rebuild
            // the children.
            initialized = true;
            AddItemsToTheControl();
            // The posted scroll offset is read only on postback, after the items and their active
            // state are in place.
            if (IsPostBack)
                SaveItemsState(Request.Form);
            AddScriptResource(new ScriptResource(typeof(TabContainer), js.TabContainerScriptFileName));
        }

	}
}
