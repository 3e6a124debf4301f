/*
 * Drop-down that lets a user choose how many rows a pageable control shows per page. OnInit builds
 * the list from the configured sizes, plus an optional "all items" entry, and registers the change
 * handler. OnPreRender rebuilds the list, selects the pageable control's current PageSize and
 * wires the browser change event to post back the same action. On postback, PageSizeChange applies
 * the chosen size, returns to the first page and refreshes. Nothing shows unless PageableControl
 * is set and has items.
 */
using System;
using System.Collections.Generic;
using norteNia.Core.Logging;
using norteNia.Core.Model;
using norteNia.Core.Security;
using norteNia.Controls.Inputs;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Constants;

namespace norteNia.Controls.Collections
{
    public class PageSizeChanger : BaseControl
    {
        /// <summary>
        /// Each default is read from config when the control is constructed, and the setters
        /// override it per instance.
        /// </summary>
        private int[] availableSizes = Config<PageSizeChangerConfig>.Current.AvailableSizes;
        private IPageable pageableControl;
        private DropDownList pageSize;
        private int allItemsValue = Config<PageSizeChangerConfig>.Current.AllItemValue;
        private string allItemsTitle = Config<ControlConstants>.Current.AllItemText;
        private string cssClass = Config<PageSizeChangerConfig>.Current.CssClass;
        private string fieldView = Config<ControlConstants>.Current.PageSizeChangerDefaultFieldViewText;
        /// <summary>
        /// Off by default; when true, FillAvailableSizes appends an extra item that carries
        /// AllItemsTitle and AllItemsValue.
        /// </summary>
        private bool allItemsEnabled;

        public PageSizeChangerConfig Config
        {
            get { return Config<PageSizeChangerConfig>.Current; }
        }

        public IPageable PageableControl
        {
            get { return pageableControl; }
            set { pageableControl = value; }
        }

        public override string CssClass
        {
            get { return cssClass; }
            set { cssClass = value; }
        }

        public string FieldView
        {
            // Reads pageSize, which is only created in OnInit, so this must not be read before
            // init; the label text is blank whenever the list is hidden.
            get { return pageSize.Visible ? fieldView : string.Empty; }
            set { fieldView = value; }
        }

        public virtual int[] AvailableSizes
        {
            get { return availableSizes; }
            set { availableSizes = value; }
        }

        public int AllItemsValue
        {
            get { return allItemsValue; }
            set { allItemsValue = value; }
        }

        public string AllItemsTitle
        {
            get { return allItemsTitle; }
            set { allItemsTitle = value; }
        }

        public bool AllItemsEnabled
        {
            get { return allItemsEnabled; }
            set { allItemsEnabled = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            pageSize = new DropDownList();
            pageSize.ID = "PageSizeChanger";
            // Copied once here, so a CssClass set after OnInit does not reach the list.
            pageSize.CssClass = CssClass;
            pageSize.DefaultItemEnabled = false;
            // Filled here and again in OnPreRender, so AvailableSizes or AllItemsEnabled changed
            // after init still reach the rendered list.
            FillAvailableSizes();
            Controls.Add(pageSize);
            AddHandler(actions.ChangePageSize, PageSizeChange);
        }

        private void FillAvailableSizes()
        {
            // Clearing first keeps a second fill from duplicating every size.
            pageSize.Items.Clear();
            foreach (int size in AvailableSizes)
            {
                pageSize.Items.Add(new System.Web.UI.WebControls.ListItem(size.ToString(), size.ToString()));
            }

            if (AllItemsEnabled)
            {
                pageSize.Items.Add(new System.Web.UI.WebControls.ListItem(AllItemsTitle, AllItemsValue.ToString()));
            }
        }

        private void SetCurrentPageSize()
        {
            if (PageableControl == null)
            {
                return;
            }

            // A PageSize that is not listed (15 with sizes 10, 20, 50) is replaced by the first
            // available size and the data is refreshed. This needs AvailableSizes to be non-empty.
            if (pageSize.Items.FindByValue(PageableControl.PageSize.ToString()) != null)
            {
                pageSize.SelectedValue = PageableControl.PageSize.ToString();
            }
            else
            {
                PageableControl.PageSize = AvailableSizes[0];
                PageableControl.Refresh();
            }
        }

        private void PageSizeChange(Dictionary<string, string> args)
        {
            try
            {
                // Choosing the "all" entry sets PageSize to AllItemsValue. A non-numeric value or
                // a missing PageableControl throws, is logged, and leaves the size unchanged.
                PageableControl.PageSize = Convert.ToInt32(pageSize.SelectedValue);
                // The old page index may lie beyond the new page count, so paging restarts at the
                // first page.
                PageableControl.CurrentPage = 0;
                PageableControl.Refresh();
            }
            catch(Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            FillAvailableSizes();
            SetCurrentPageSize();
            pageSize.ControlPermission = PermissionTypes.Full;
            pageSize.Attributes[js.ChangeEvent] = GetPostBackEventReference(actions.ChangePageSize);
            // Hidden when there is no pageable control or it holds zero items.
            pageSize.Visible = PageableControl != null && PageableControl.Count > 0;
        }
    }
}
