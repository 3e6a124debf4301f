/*
 * Shows the current product's images in a repeater. OnLoad calls the DataBind override, which
 * loads the images, stores their count for ExistImages, sets the repeater's data source and then
 * binds the whole control. The thumbnail sizes and image URLs come from ProductImageDescriptor.
 */
using System;
using System.Web.UI.WebControls;

using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Upload;

using norteNia.Core.Logging;
using norteNia.Core.Utilities;

namespace Core.Web.Controls.Products
{
	public class ProductImages : FrontControl
	{
		#region Designer fields
		protected Repeater Images;
		#endregion

		protected Core.DBO.Entity.Products.Product CurrentProduct
		{
			get
			{
				IProductPage page = this.Page as IProductPage;
				if (page == null)
					throw new CustomException("Page should implement IProductPage interface.");

				return page.CurrentProduct;
			}
		}

		/// <summary>
		/// Thumbnails use the maximum size of the details image type, as does GetThumbnailImageUrl.
		/// </summary>
		protected int ThumbnailWidth
		{
			get
			{
				return ProductImageDescriptor.Instance.DetailsImageType.MaximumWidth;
			}
		}

		protected int ThumbnailHeight
		{
			get
			{
				return ProductImageDescriptor.Instance.DetailsImageType.MaximumHeight;
			}
		}

		protected bool ExistImages
		{
			get { return imagesCount > 0; }
		}

		/// <summary>
		/// Is set only in DataBind, so ExistImages stays false until binding has run or when there
		/// is no product.
		/// </summary>
		private int imagesCount;


		#region Event handling

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DataBind();
		}
        public override void DataBind()
        {
            if (CurrentProduct != null)
            {
                System.Collections.Generic.List<ProductImage> AllImages = ProductImageService.Instance.GetImages(CurrentProduct);
                imagesCount = AllImages.Count;
                // The base DataBind call that follows binds this repeater and any data-binding
                // expressions that use imagesCount or ExistImages. The data source must be set
                // before it.
                Images.DataSource = AllImages;
            }
            base.DataBind();
        }

		protected string GetImageUrl(string imageName)
		{
			string url = String.Empty;
			// A null or empty name gives an empty URL, not an exception.
			if (!String.IsNullOrEmpty(imageName))
			{
				url = ProductImageDescriptor.Instance.GetMainImageUrl(imageName);
			}
			return url;
		}

		protected string GetThumbnailImageUrl(string imageName)
		{
			string url = String.Empty;
			if (!String.IsNullOrEmpty(imageName))
			{
				url = ProductImageDescriptor.Instance.GetDetailsImageUrl(imageName);
			}
			return url;
		}

		
		#endregion
	}
}
