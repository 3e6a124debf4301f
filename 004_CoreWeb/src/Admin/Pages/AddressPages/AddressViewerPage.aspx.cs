/*
 * Admin viewer page for a single delivery Address under a Customer. It exposes AddressViewer to
 * the CoreViewerPage flow and loads the parent customer into entity storage from the URL context.
 * It runs delivery-address URL and storage checks after the base ones and builds delivery-address
 * breadcrumbs.
 */
using System;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Regions;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Utility;
using Core.Web.Admin.Controls.Viewer;
using Core.Web.Objects.Controls;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using System.Collections.Generic;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.BLL.Web;

namespace Core.Web.Admin.Pages.AddressPages
{
	public class AddressViewerPage: CoreViewerPage<Address>
    {
        protected UpdatePanel AddressViewerUpdatePanel;
		protected AddressViewer AddressViewer;
		protected HelpButton HelpButton;

		protected override IViewerControl<Address> Viewer
		{
            get { return AddressViewer; }
		}

		public override int ModuleID
		{
			get
			{
				return (int)Modules.DeliveryAddressManagement;
			}
		}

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
		/// Only the base call is wrapped by CoreViewerPage's log-and-redirect handler. The
		/// address-specific check that follows runs outside it.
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

		/// <summary>
		/// The menu shows CustomerManagement even though ModuleID is DeliveryAddressManagement.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			MenuAssistant.Instance.SetModule(this, Modules.CustomerManagement);
		}
    }
}
