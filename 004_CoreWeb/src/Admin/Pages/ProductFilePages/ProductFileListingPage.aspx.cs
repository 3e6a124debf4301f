/*
 * Lists the files of one product. The parent product is taken from the URL context and loaded into
 * entity storage next to the base page's state. File-specific URL and storage checks run after the
 * base ones, and the breadcrumbs are built for files. The toolbars get New and Delete plus a
 * button back to the product's viewer, and row checkboxes show only above read permission.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Core.DBO.Entity.Products;
using Core.DBO.Static;

using Core.Web.Admin.Controls;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.ProductFiles;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;

using norteNia.BLL.Controls;
using norteNia.Core.Security;


namespace Core.Web.Admin.Pages.ProductFilePages
{


	[Description("Product files")]
	public partial class ProductFileListingPage : CoreListingPage<ProductFile>
	{

		#region Overriden Properties

		protected override ICollectionEditorControl<ProductFile> Listing
		{
			get { return ProductFileListing; }
		}

		public override int ModuleID
		{
			get { return (int)Modules.ProductFilesManagement; }
		}

		#endregion

		#region Overriden Methods

		protected override void AddActionButtons()
		{
            // Base buttons are not added. New and Delete go on each toolbar that exists, in that
            // order.
            ActionButton newFileButton = new ActionButton(new NewFileAction(this));
            ActionButton deleteButton = new ActionButton(new DeleteSelectedItemsAction<ProductFile>(Listing));

			if (TopToolbar != null)
			{
				TopToolbar.AddButton(newFileButton);
				TopToolbar.AddButton(deleteButton);
			}

			if (BottomToolbar != null)
			{
				BottomToolbar.AddButton(newFileButton);
				BottomToolbar.AddButton(deleteButton);
			}

			ActionButton goToParentViewerButton =
				new ActionButton(new GoToParentViewerAction<Product>(this));
			VerticalToolbar.AddButton(goToParentViewerButton);
		}

		protected override void UpdateEntityStorageByUrlContext()
		{
			base.UpdateEntityStorageByUrlContext();

			// Needs a Product parent ID in the URL context, and that product is loaded as the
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
			// The menu marks product management, and selection checkboxes appear only above Read.
			MenuAssistant.Instance.SetModule(this, Modules.ProductManagement);

            Listing.ShowCheckBoxColumn = PagePermissions > PermissionTypes.Read;
		}

        #endregion
	}
}
