/*
 * Editing page for a file that belongs to a product. Besides the file loaded by the base editor
 * page, it loads the parent product named in the URL context into entity storage. It runs
 * file-specific URL and storage checks after the base ones, builds file breadcrumbs and marks the
 * product menu.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Core.DBO.Entity.Products;
using Core.DBO.Static;

using Core.Web.Admin.PageElements;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;

using norteNia.BLL.Controls;


namespace Core.Web.Admin.Pages.ProductFilePages
{


	[Description("Product file details")]
	public partial class ProductFileEditorPage : CoreEditorPage<ProductFile>
	{

		#region Overriden Properties

		protected override IEditablePlaceHolder<ProductFile> Editor
		{
			get { return ProductFileEditor; }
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

			// The URL context must carry a Product parent ID, and that product becomes the current
			// Product.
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
			// The menu shows product management, not the page's own files module.
			MenuAssistant.Instance.SetModule(this, Modules.ProductManagement);
		}

        #endregion
	}
}
