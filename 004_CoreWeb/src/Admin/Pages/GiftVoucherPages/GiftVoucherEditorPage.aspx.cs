/*
 * Gift voucher editor page that gives the base editor its GiftVoucherEditor control and module
 * number. On init it publishes the voucher's product as the current Product in the shared entity
 * storage. It then titles the details and related-categories tabs from the gift voucher
 * configuration.
 */
using System;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.Controls.Binding.Products;
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Entity.Products;
using Core.DBO.Config.GiftVouchers;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.GiftVoucherPages
{
    public partial class GiftVoucherEditorPage : Core.Web.Objects.Controls.CoreEditorPage<Core.DBO.Entity.GiftVouchers.GiftVoucher>
    {
        #region Properties
        
        protected override IEditablePlaceHolder<Core.DBO.Entity.GiftVouchers.GiftVoucher> Editor
        {
            get { return this.GiftVoucherEditor; }
        }


	    public override int ModuleID
	    {
	        get { return (int)Modules.GiftVoucherManagement; }
	    }
        
		#endregion
		
        #region Event handlers
		
        #region Base methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Runs after base.OnInit. When no voucher is loaded, the step is skipped and whatever
            // Product was already current in storage stays there.
            if (this.Editor.Entity != null)
            {
                Global.EntityStorage.GetBean<Product>().CurrentItem = this.Editor.Entity.Product;
            }

            this.InitializeDisplayNames();
        }

        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Only titles are set here. Tab visibility and the active tab are left to the base page.
        /// </summary>
        private void InitializeDisplayNames()
        {
            this.DetailsTab.Title = Config<GiftVoucherConfig>.Current.Details;
            this.RelatedCategoriesTab.Title = Config<GiftVoucherConfig>.Current.RelatedCategories;
        }

        #endregion
    }
}
