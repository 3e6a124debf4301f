/*
 * Discount code editor page with details, categories, products and customers tabs, all titled from
 * the discount code configuration at init. Each of the three related-item tabs reloads its editor
 * control when activated. Just before rendering, the categories and customers tabs are disabled
 * unless the loaded code is a percentage discount. The products tab is forced active when there is
 * no code or when a disabled tab was selected.
 */
using System;
using Core.DBO.Entity.Discount;
using Core.DBO.Config.Discount;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.Controls.Binding.Discounts;
using norteNia.Controls.Tabs;
using norteNia.Core.Config.Constants;
using norteNia.Core.EventArguments;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Pages.DiscountCodePages
{
    public partial class DiscountCodeEditorPage : Core.Web.Objects.Controls.CoreEditorPage<Core.DBO.Entity.Discount.DiscountCode>
    {
        #region Properties
        
        /// <summary>
        /// Gets the editor.
        /// </summary>
        /// <value>
        /// The editor.
        /// </value>
        protected override IEditablePlaceHolder<Core.DBO.Entity.Discount.DiscountCode> Editor
        {
            get { return this.DiscountCodeEditor; }
        }


	    public override int ModuleID
	    {
	        get { return (int)Core.DBO.Static.Modules.DiscountCodeManagement; }
	    }
        
		#endregion

		#region Event handlers

        /// <summary>
        /// Reloads the categories editor every time its tab is activated. The products and
        /// customers handlers below do the same for their own controls.
        /// </summary>
        public void CategoriesTabActivateHandler(object sender, EventArgs<ITabItem> e)
        {
            this.DiscountCodeCategories.Refresh();
        }

        public void ProductsTabActivateHandler(object sender, EventArgs<ITabItem> e)
        {
            this.DiscountCodeProducts.Refresh();
        }

        public void CustomersTabActivateHandler(object sender, EventArgs<ITabItem> e)
        {
            this.DiscountCodeCustomers.Refresh();
        }

        #endregion

        #region Event raisers
		
        #region Base methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.DetailsTab.Title = Config<DiscountCodeConfig>.Current.DetailsTabTitle;
            this.CategoriesTab.Title = Config<DiscountCodeConfig>.Current.CategoriesTabTitle;
            this.ProductsTab.Title = Config<DiscountCodeConfig>.Current.ProductsTabTitle;
            this.CustomersTab.Title = Config<DiscountCodeConfig>.Current.CustomersTabTitle;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // A missing item counts as non-percent, so SetTabs receives true both for absolute
            // discounts and when CurrentItem is null.
            var percentDiscount = this.CurrentItem != null && this.CurrentItem.IsPercent;
            SetTabs(!percentDiscount);
        }
        #endregion

        #endregion

        #region Methods
        #region Instance Methods

        /// <summary>
        /// Traced cases: with no item, both tabs are disabled and products becomes active. With
        /// IsPercent false, both tabs are disabled and the page moves to products only if customers
        /// or categories was active. With IsPercent true, every tab is left as it is.
        /// </summary>
        private void SetTabs(bool isDiscountAbsolute)
        {
            if ((CurrentItem == null) || isDiscountAbsolute)
            {
                this.CustomersTab.Enabled = false;
                this.CategoriesTab.Enabled = false;
            }

            var noTabVisible = isDiscountAbsolute && (this.CustomersTab.Active || this.CategoriesTab.Active);
            if (CurrentItem == null || noTabVisible)
            {
                this.TabContainer.ActiveItem = this.ProductsTab;
                // After switching, the scroll offset is reset to 0 and the products tab is bound
                // explicitly in this same PreRender pass.
                this.TabContainer.ScrollableAreaShift = 0;

                this.ProductsTab.ForceDataBind();
            }
        }

        #endregion
        #endregion
    }
}
