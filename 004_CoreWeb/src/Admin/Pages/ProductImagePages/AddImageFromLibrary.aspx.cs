/*
 * Lets an image be picked from the media library for a product or a product kit. During PreInit
 * the productID and productKitID query parameters choose the current Product and ProductKit in the
 * shared entity storage, and an unknown ID redirects to the admin default page. The library tree
 * is limited to images. The page title reads the current product, so it relies on that storage
 * being filled.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Core.DBO.Entity.Media;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Products;
using Core.DBO.Static;

using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;

using norteNia.BLL.Controls;
using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;


namespace Core.Web.Admin.Pages.ProductImagePages
{

	[Description("Add image to product kit")]
	public partial class AddImageFromLibrary : BaseManagementPage, IModulePage, IBreadCrumbsSource
	{
		private const string productIdQueryName = "productID";
		private const string productKitIdQueryName = "productKitID";

        /// <summary>
        /// Static properties that read and write the shared entity storage, not page state.
        /// </summary>
        private static Product CurrentProduct
        {
            get { return Global.EntityStorage.GetBean<Product>().CurrentItem; }
            set { Global.EntityStorage.GetBean<Product>().CurrentItem = value; }
        }

		private static ProductKit CurrentProductKit
		{
			get { return Global.EntityStorage.GetBean<ProductKit>().CurrentItem; }
			set { Global.EntityStorage.GetBean<ProductKit>().CurrentItem = value; }
		}

		protected static string PageTitle
		{
			get
			{
				string productName = TextUtility.FormatText(CurrentProduct.ToString());
                string pageTitle = string.Format(Config<UI>.Current.AddImagesFromLibraryPageTitleTemplate, productName);
				return pageTitle;
			}
		}

		public List<BreadCrumbsItem> Path
		{
			get { return BuildBreadCrumbs(); }
		}

		#region Overriden Properties

		public override int ModuleID
		{
			get { return (int)Modules.ProductImagesManagement; }
		}

		#endregion

		#region Overriden Methods

		protected override void OnPreInit(System.EventArgs e)
		{
			base.OnPreInit(e);

			UpdateEntityStorageByUrl();
		}

		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);
            // The media tree shows only image files.
            MediaFiles.TreeView.Filter = MediaFileFilter.Images;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// The menu marks media file management rather than the product images module.
			MenuAssistant.Instance.SetModule(this, Modules.MediaFileManagement);
		}

		#endregion

		private void UpdateEntityStorageByUrl()
		{
			// -1 marks a missing productID. Only IDs above zero are looked up, and one that
			// matches no product redirects.
			int productId =  RequestParamParser.InGet(productIdQueryName, -1);

			if (productId > 0)
			{
				Product product = Factory<Product>.Current.GetByID(productId);
				
				if (product != null)
				{
					CurrentProduct = product;
                }
				else 
				{
					Response.Redirect(UrlBuilder.AdminDefaulPage);
				}
			}

			// The kit is applied after the product, so its product wins:
			// ?productID=5&productKitID=9 leaves kit 9's product as current. With neither
			// parameter, the storage keeps whatever it already held.
			int prodKitId =  RequestParamParser.InGet(productKitIdQueryName, -1);

			if (prodKitId > 0)
			{
				ProductKit productKit = Factory<ProductKit>.Current.GetByID(prodKitId);
				
				if (productKit != null)
				{
					CurrentProductKit = productKit;
					CurrentProduct = productKit.Product; 
				}
				else 
				{
					Response.Redirect(UrlBuilder.AdminDefaulPage);
				}
			}
		}

		private List<BreadCrumbsItem> BuildBreadCrumbs()
		{
			return BreadCrumbsBuilder.BuildAddImagesFromLibraryBreadCrumbs(Global.AdminUrlFactory.CreateBuilder());
		}
	}
}
