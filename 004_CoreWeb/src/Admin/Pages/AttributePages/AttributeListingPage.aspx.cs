/*
 * Admin listing page for Attribute entities backed by an editable listing. Its new button uses
 * NewListingRowAction bound to AttributeListing instead of the base NewAction on the page, and a
 * delete button removes the selected rows. Clicking an item opens the viewer only when that item
 * has an id, and the checkbox column depends on the permission level.
 */
using System;
using Core.DBO.Entity.Attributes;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Controls;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.EventArguments;
using Core.Web.Objects.Actions;
using norteNia.BLL.Web;
using Attribute = Core.DBO.Entity.Attributes.Attribute;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.AttributePages
{
    public class AttributeListingPage : CoreListingPage<Attribute>
    {
        protected UpdatePanel AttributeListingUpdatePanel;
        protected EditableAttributeListing AttributeListing;

        protected override ICollectionEditorControl<Attribute> Listing
        {
            get { return AttributeListing; }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Modules.AttributeManagement;
            }
        }

		protected override void AddActionButtons()
		{
            ActionButton newButton = new ActionButton(new NewListingRowAction<Attribute>(AttributeListing, EntityTitle));
            ActionButton deleteButton = new ActionButton(new DeleteSelectedItemsAction<Attribute>(AttributeListing));
            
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
		}

        /// <summary>
        /// Items whose AttributeID is null are ignored, so clicking them does nothing. Otherwise
        /// the page navigates to the viewer for that id.
        /// </summary>
        protected override void EditItemClickHandler(object sender, EventArgs<Attribute> e)
        {
            if (e.Item.AttributeID != null)
            {
                GoToViewPage(e.Item.AttributeID.Value);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Same rule as the other listing pages, written with explicit int casts. The
            // comparison uses the enum's underlying values either way.
            Listing.ShowCheckBoxColumn = (int)PagePermissions > (int)PermissionTypes.Read;
        }        
    }
}
