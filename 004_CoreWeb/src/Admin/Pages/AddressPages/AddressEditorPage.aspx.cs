/*
 * Admin editor page for a delivery Address that belongs to a Customer. It gives the
 * DeliveryAddressEditor to the generic CoreEditorPage flow and loads the parent customer into
 * entity storage from the URL context. It runs the address-specific URL and storage checks after
 * the base ones and builds delivery-address breadcrumbs. During Init it takes the details tab
 * title from AddressConfig.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Config.Regions;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Regions;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Controls;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Controls.Tabs;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Web;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;

namespace Core.Web.Admin.Pages.AddressPages
{
    public class AddressEditorPage : CoreEditorPage<Address>
    {
        protected UpdatePanel AddressEditorUpdatePanel;
        protected HelpButton HelpButton;
        protected AddressTabItem DetailsTab;
        protected DeliveryAddressEditor AddressEditor;

        protected override IEditablePlaceHolder<Address> Editor
        {
            get { return AddressEditor; }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Modules.DeliveryAddressManagement;
            }
        }
        
		/// <summary>
		/// The base lookup runs first. The parent Customer, whose id is read from the URL context,
		/// is then stored as well, so it sits in entity storage next to the address.
		/// </summary>
		protected override void UpdateEntityStorageByUrlContext()
		{
			base.UpdateEntityStorageByUrlContext();

			int customerID = UrlContextAssistant.GetParentIdFromUrlContext<Customer>(UrlContext).Value;
			UpdateEntityStorageByID<Customer>(customerID);
		}

		protected override List<BreadCrumbsItem> BuildBreadCrumbs()
        {
            return BreadCrumbsBuilder.BuildDeliveryAddressBreadCrumbs(UrlBuilder, UrlContext);
        }

		/// <summary>
		/// Only the base call goes through CoreEditorPage's log-and-redirect handler. The
		/// delivery-address check runs after it and outside that try block, so exceptions it throws
		/// propagate.
		/// </summary>
		protected override void ValidateUrlContext(IUrlContext context)
		{
			base.ValidateUrlContext(context);
			
			UrlContextValidator.ValidateDeliveryAddressUrlContext(this);
		}

		protected override void ValidateEntityStorage()
		{
			base.ValidateEntityStorage();

			EntityStorageValidator.ValidateDeliveryAddressEntityStorage(this);
		}

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            DetailsTab.Title = Config<AddressConfig>.Current.DetailsTabTitle;
        }

        /// <summary>
        /// ModuleID stays DeliveryAddressManagement, but the menu highlights CustomerManagement,
        /// which matches the Customer parent loaded above.
        /// </summary>
        protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			MenuAssistant.Instance.SetModule(this, Modules.CustomerManagement);
		}
    }
}
