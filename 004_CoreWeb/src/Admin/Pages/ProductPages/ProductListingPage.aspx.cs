/*
 * Listing page for products that binds ProductListing and builds its toolbars. Each button is
 * created once, and the same instance is added to the top and bottom toolbars when each exists.
 * New and delete come first, then duplicate and the two export actions, so both toolbars show the
 * same order.
 */
using Core.DBO.Entity.Products;
using Core.DBO.Static;

using Core.Web.Admin.Controls;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.Products;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Pages.ProductPages
{
	public partial class ProductListingPage : Core.Web.Objects.Controls.CoreListingPage<Product>
	{
		protected override ICollectionEditorControl<Product> Listing
		{
			get { return ProductListing; }
		}
		
		public override int ModuleID
		{
			get
			{
				return (int)Modules.ProductManagement;
			}
		}

        protected override void AddActionButtons()
        {
            ActionButton newProduct = new ActionButton(new NewProductAction(this));
            // Delete works on the ProductListing control directly rather than through the Listing
            // property.
            ActionButton deleteProduct = new ActionButton(new DeleteSelectedItemsAction<Product>(ProductListing));

            if (TopToolbar != null)
            {
                TopToolbar.AddButton(newProduct);
                TopToolbar.AddButton(deleteProduct);
            }

            if (BottomToolbar != null)
            {
                BottomToolbar.AddButton(newProduct);
                BottomToolbar.AddButton(deleteProduct);
            }

            // Duplicate and both exports are handed the listing control. The first export also
            // gets the update panel and the page, while the XML export gets only the update panel.
            ActionButton copyProduct = new ActionButton(new DuplicateProductsAction(ProductListing));
            ActionButton googleExport = new ActionButton(new GoogleExportAction(ProductListing, ProductListingUpdatePanel, this));
            ActionButton googleXmlExport = new ActionButton(new GoogleXmlExportAction(ProductListing, ProductListingUpdatePanel));

            if (TopToolbar != null)
            {
                TopToolbar.AddButton(copyProduct);
                TopToolbar.AddButton(googleExport);
                TopToolbar.AddButton(googleXmlExport);
            }

            if (BottomToolbar != null)
            {
                BottomToolbar.AddButton(copyProduct);
                BottomToolbar.AddButton(googleExport);
                BottomToolbar.AddButton(googleXmlExport);
            }
        }
	}
}
