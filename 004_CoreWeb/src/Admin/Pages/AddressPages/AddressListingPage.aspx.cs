/*
 * Admin listing page for the delivery addresses of one Customer. It keeps the CoreListingPage flow
 * but replaces the toolbar buttons with three: a child-creation action tied to the Customer
 * parent, a delete-selected action, and a button back to the parent customer's viewer. The parent
 * customer is loaded into entity storage from the URL context. The address-specific URL and
 * storage checks follow the base ones, and the selection checkbox column depends on the page's
 * permission level.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Regions;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Controls;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using Core.Web.Objects.Actions;
using norteNia.BLL.Web;
using Core.Web.Admin.Controls;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.AddressPages
{
	public class AddressListingPage: CoreListingPage<Address>
    {
        protected UpdatePanel AddressListingUpdatePanel;
        protected AddressListing AddressListing;
        protected VerticalToolbar VerticalToolbar;

		protected override ICollectionEditorControl<Address> Listing
		{
            get { return AddressListing; }
		}

		public override int ModuleID
		{
			get
			{
				return (int)Modules.DeliveryAddressManagement;
			}
		}

        /// <summary>
        /// This replaces the base buttons rather than extending them, because base.AddActionButtons
        /// is not called and so the generic NewAction&lt;T&gt; is never added. The same two button
        /// objects go to both horizontal toolbars, on whichever of them exist.
        /// </summary>
        protected override void AddActionButtons()
        {
            ActionButton newButton = new ActionButton(new NewChildOnChildrenListingAction<Customer, Address>(this, EntityTitle));
            ActionButton deleteButton = new ActionButton(new DeleteSelectedItemsAction<Address>(Listing));
            
            if (TopToolbar != null)
            {
                TopToolbar.AddButton(newButton);
                TopToolbar.AddButton(deleteButton);
            }

            if (BottomToolbar != null)
            {
                BottomToolbar.AddButton(newButton);
                BottomToolbar.AddButton(deleteButton);
            }

            // The parent-viewer button is added to VerticalToolbar without a null check, so the
            // page is expected to declare that toolbar.
            ActionButton goToParentButton = new ActionButton(new GoToParentViewerAction<Customer>(this));
            VerticalToolbar.AddButton(goToParentButton);
        }

		/// <summary>
		/// Same parent lookup as the editor page: the base storage update runs first, then the
		/// Customer is stored using the parent id from the URL context.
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

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			MenuAssistant.Instance.SetModule(this, Modules.CustomerManagement);
			// The checkbox column appears only when PagePermissions ranks above Read in the enum's
			// order. It is reset on every load, after base.OnLoad.
			Listing.ShowCheckBoxColumn = PagePermissions > PermissionTypes.Read;
		}
    }
}
