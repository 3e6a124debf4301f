/*
 * A drop-down list that sets the page size of an IPageable control and, when SaveState is on,
 * remembers the choice in session. The key is ClientID plus the sort changer session key. The
 * selected size is pushed to the pageable control when PageableControl is assigned, in OnInit, and
 * after the user picks a new size, which also triggers Refresh. DataBind fills the list from
 * AvailableSizes only on the first request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.Web.Objects.Controls;
using norteNia.Controls.Collections;
using Core.Web.Constants;
using Core.DBO.Entity.Products;
using norteNia.Core.Config.Constants;

namespace Core.Web.Controls.Common
{
    public class PageSizeChanger : Core.Web.Objects.Controls.DropDownList
    {
        /// <summary>
        /// There is no setter, so callers add sizes to this list, and they must do so before
        /// DataBind.
        /// </summary>
        private readonly List<int> availableSizes = new List<int>();
        private IPageable pageableControl;
        private int? selectedSize;
        private bool saveState = true;
        private int defaultSize = 5;

        #region Properties
        public IPageable PageableControl
        {
            get { return pageableControl; }
            set
            {
                pageableControl = value;
                SetSize();
            }
        }

        public List<int> AvailableSizes
        {
            get { return availableSizes; }
        }

        public bool SaveState
        {
            get { return saveState; }
            set { saveState = value; }
        }

        /// <summary>
        /// Resolved in this order: the cached field, then the session value when SaveState is on,
        /// then DefaultSize. The DefaultSize fallback is cached in the field but not written to
        /// session.
        /// </summary>
        public int SelectedSize
        {
            get
            {
                if (SaveState)
                {
                    if (!selectedSize.HasValue && Page.Session[ClientID + SessionKeys.Current.SortChangerSessionKey] != null)
                        selectedSize = (int?)Page.Session[ClientID + SessionKeys.Current.SortChangerSessionKey];
                }
                if (!selectedSize.HasValue) selectedSize = DefaultSize;
                return selectedSize.Value;
            }

            set
            {
                selectedSize = value;
                if (SaveState)
                {
                    // Each instance has its own session entry, because the key starts with
                    // ClientID.
                    Page.Session[ClientID + SessionKeys.Current.SortChangerSessionKey] = value;
                }
            }
        }


        public int DefaultSize
        {
            get { return defaultSize; }
            set { defaultSize = value; }
        }
        #endregion

        #region Events Handling
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Turns off the default item, so DataBind adds only the configured sizes.
            DefaultItemEnabled = false;
            this.SelectedIndexChanged += new EventHandler(PageSizeChanger_SelectedIndexChanged);
            SetSize();
        }

        /// <summary>
        /// Returns false when no pageable control is set, so callers skip Refresh.
        /// </summary>
        private bool SetSize()
        {
            if (PageableControl != null)
            {
                PageableControl.PageSize = SelectedSize;
                return true;
            }
            return false;
        }

        public override void DataBind()
        {
            // On postbacks, the existing items and selection are left untouched.
            if (!Page.IsPostBack)
            {
                this.Items.Clear();
                if (DefaultItemEnabled)
                {
                    this.Items.Add(new ListItem(DefaultItemText, DefaultItemValue));
                }

                foreach (var item in AvailableSizes)
                {
                    this.Items.Add(new ListItem(item.ToString(), item.ToString()));
                }

                // The stored size is selected only when it is among the items. For example, a size
                // of 5 with items 10, 20 and 50 leaves the selection unset.
                if (Items.FindByValue(SelectedSize.ToString()) != null)
                    SelectedValue = SelectedSize.ToString();
            }
        }

        private void PageSizeChanger_SelectedIndexChanged(object sender, EventArgs e)
        {
            int currentValue;
            // A selected value that is not an integer leaves the size unchanged.
            if (int.TryParse(this.SelectedValue, out currentValue))
            {
                SelectedSize = currentValue;
                if (SetSize())
                {
                    PageableControl.Refresh();
                }
            }
        }
        #endregion
    }
}
