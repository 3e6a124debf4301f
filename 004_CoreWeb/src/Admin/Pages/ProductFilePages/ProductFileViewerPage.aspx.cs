/*
 * Read-only details page for a file that belongs to a product. After the base viewer loads the
 * file, the parent product named in the URL context is loaded into entity storage. File-specific
 * URL and storage checks follow the base ones, and the menu highlights product management.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Core.DBO.Entity.Products;
using Core.DBO.Static;

using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;

using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.Utilities;


namespace Core.Web.Admin.Pages.ProductFilePages
{

	[Description("Product file details")]
	public partial class ProductFileViewerPage : CoreViewerPage<ProductFile>
	{

		#region Overriden Properties

		protected override IViewerControl<ProductFile> Viewer
		{
			get { return ProductFileViewer; }
		}

		public override int ModuleID
		{
			get { return (int)Modules.ProductFilesManagement; }
		}

		#endregion

		#region Overriden Methods

		protected override void UpdateEntityStorageByUrlContext()
		{
			base.UpdateEntityStorageByUrlContext();

			// The URL context must hold a Product parent ID, and the matching product becomes the
			// current Product.
			int productId = UrlContextAssistant.GetParentIdFromUrlContext<Product>(UrlContext).Value;
			UpdateEntityStorageByID<Product>(productId);
		}

		protected override List<norteNia.BLL.Controls.BreadCrumbsItem> BuildBreadCrumbs()
		{
			return BreadCrumbsBuilder.BuildFileBreadCrumbs(UrlBuilder, UrlContext);
		}

		protected override void ValidateUrlContext(norteNia.BLL.Web.UrlBuilding.IUrlContext context)
		{
			base.ValidateUrlContext(context);
			// The file-specific check runs only after the base validation of the context.
			UrlContextValidator.ValidateFilesUrlContext(this);
		}

		protected override void ValidateEntityStorage()
		{
			base.ValidateEntityStorage();
			EntityStorageValidator.ValidateFilesEntityStorage(this);
		}
		
		#endregion

		#region Event Handling

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// The menu is set to product management rather than this page's files module.
			MenuAssistant.Instance.SetModule(this, Modules.ProductManagement);
		}
		
		#endregion

	}

}
