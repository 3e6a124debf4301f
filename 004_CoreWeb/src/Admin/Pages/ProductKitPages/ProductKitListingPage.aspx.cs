/*
 * Listing page for product kits that binds the ProductKitListing control to the generic listing
 * base and reports the kit management module; nothing else is overridden.
 */
using Core.DBO.Entity.ProductKits;
using Core.Web.Admin.Controls.Listing;
using norteNia.BLL.Controls;
using Core.DBO.Static;

namespace Core.Web.Admin.Pages.ProductKitPages
{
	public partial class ProductKitListingPage : Core.Web.Objects.Controls.CoreListingPage<ProductKit>
	{
		protected override ICollectionEditorControl<ProductKit> Listing
		{
			get { return ProductKitListing; }
		}
		
		public override int ModuleID
		{
			get { return (int)Modules.ProductKitManagement;}
		}
	}
}
