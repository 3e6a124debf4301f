/*
 * Admin pages for roles, which are stored as AccountType entities under the RoleManagement module.
 * The editor page gives the base page no editable placeholder and works through
 * RolePermissionsEditor, refreshing it when the permissions tab is activated. Its only button
 * leads back to the listing. The listing page puts new and delete buttons on both toolbars, limits
 * checkboxes by permission, and opens the editor for clicked rows that carry a key.
 */
using System;
using Core.DBO;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Binding.Role;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.PageElements;
using Core.Web.Admin.Pages.RolePages;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.Config.Constants;
using norteNia.Core.EventArguments;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.RolePages
{
	public class RoleEditorPage : CoreEditorPage<AccountType> 
	{
		protected UpdatePanel AccountTypeEditorUpdatePanel;
		protected HelpButton HelpButton;
		protected RoleTabItem PermissionsTab;
		protected RolePermissionsEditor RolePermissionsEditor;

		/// <summary>
		/// No editable placeholder is given to the base editor page; the RolePermissionsEditor
		/// field is this page's editing control.
		/// </summary>
		protected override IEditablePlaceHolder<AccountType> Editor
		{
			get { return null; }
		}

		public override int ModuleID
		{
			get { return (int)Modules.RoleManagement; }
		}

		/// <summary>
		/// Reloads the permissions editor each time the permissions tab becomes active.
		/// </summary>
		public void PermissionsTabActivateHandler(object sender, EventArgs<norteNia.Controls.Tabs.ITabItem> e)
		{
			RolePermissionsEditor.Refresh();
		}

		protected override void AddActionButtons()
		{
			GoToListingPageAction goToListingPageAction = new GoToListingPageAction(this);
			ActionButton goToListingPageActionButton = new ActionButton(goToListingPageAction);

			// The listing button is added only when the vertical toolbar exists.
			if (VerticalToolbar != null)
			{
				VerticalToolbar.AddButton(goToListingPageActionButton);
			}
		}
	}

	public class RoleListingPage : CoreListingPage<AccountType>
	{
		protected UpdatePanel AccountTypeListingUpdatePanel;
		protected RoleListing RoleListing;

		protected override ICollectionEditorControl<AccountType> Listing
		{
			get
			{
				return RoleListing;
			}
		}

		public override int ModuleID
		{
			get { return (int)Modules.RoleManagement; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Listing.ShowCheckBoxColumn = (int)PagePermissions > (int)PermissionTypes.Read;
		}

		/// <summary>
		/// The same two button instances are added to both the top and the bottom toolbar, and each
		/// toolbar is skipped if it is null.
		/// </summary>
		protected override void AddActionButtons()
		{
			NewListingRowAction<AccountType> newListingRowAction = new NewListingRowAction<AccountType>(RoleListing, EntityTitle);
			DeleteSelectedItemsAction<AccountType> deleteSelectedItemsAction = new DeleteSelectedItemsAction<AccountType>(RoleListing);
			ActionButton newItemActionButton = new ActionButton(newListingRowAction);
			ActionButton deleteActionButton = new ActionButton(deleteSelectedItemsAction);

			if (TopToolbar != null)
			{
				TopToolbar.AddButton(newItemActionButton);
                TopToolbar.AddButton(deleteActionButton);
			}

			if (BottomToolbar != null)
			{
				BottomToolbar.AddButton(newItemActionButton);
                BottomToolbar.AddButton(deleteActionButton);
			}
		}

        /// <summary>
        /// Rows whose nullable primary key has no value are ignored; otherwise the key value is
        /// passed to GoToEditorPage.
        /// </summary>
        protected override void ViewItemClickHandler(object sender, EventArgs<AccountType> e)
        {
            if (e.Item.PrimaryKeyValue != null)
            {
                GoToEditorPage(e.Item.PrimaryKeyValue.Value);
            }
        }
    }
}
