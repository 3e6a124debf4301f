/*
 * Base for product list controls. Derived classes supply Products, and the render helpers fill
 * each repeater item's image, title, summary, buy link and price. DataBind first loads the main
 * image for each product and the kit assemblies by product id, then binds. The helpers read those
 * two dictionaries, so they rely on DataBind having run with non-null Products; otherwise the
 * dictionaries stay null. Kits link to their kit page and show the assembly price, while other
 * products get an add-to-basket script when stock allows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Core.DBO.Service.Products;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Shopping.ProductKits;
using Core.Web.Constants.UI;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Products;
using norteNia.DAL;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core;
using Core.DBO.Service;
using Core.Web.Objects.Upload;
using Core.DBO.Entity.Categories;

namespace Core.Web.Controls.Products
{
	public abstract partial class BaseProductRepeater : FrontControl
	{
		/// <summary>
		/// FormatText uses this word limit for titles and summaries; titles are then also shrunk to
		/// maxTitleLength.
		/// </summary>
		private const int maxWordLength = 20;
		private const int maxTitleLength = 60;

		private const string buyButtonTemplate = "<span>{0}</span>";

		/// <summary>
		/// Holds only images flagged IsMain, keyed by the nullable product id.
		/// </summary>
		Dictionary<int?, ProductImage> imagesByProductIDs;
		Dictionary<int, KitAssembly> kitAssembliesByProductIDs;
		#region Properties

		public Category CurrentCategory
		{
			get; set;
		}

		protected abstract IEnumerable<Product> Products { get; }
		#endregion

		/// <summary>
		/// Both dictionaries are filled before base.DataBind because item rendering during binding
		/// reads them.
		/// </summary>
		public override void DataBind()
		{
			FillProductImagesDictionary();
			FillKitAssemblies();
			base.DataBind();
		}
		protected void RenderMainArea(Product product, RepeaterItemEventArgs e)
		{
			HtmlAnchor imageLink = (HtmlAnchor)e.Item.FindControl("ImageLink");
			imageLink.HRef = GetDetailsPageUrl(product);

			HtmlImage image = (HtmlImage)e.Item.FindControl("Image");
			image.Src = GetListingImageUrl(product);
			image.Alt = PrepareTitle(product.Title);

			HtmlAnchor productTitle = (HtmlAnchor)e.Item.FindControl("TitleLink");
			productTitle.HRef = GetDetailsPageUrl(product);
			productTitle.InnerHtml = PrepareTitle(product.Title);

			HtmlGenericControl summary = (HtmlGenericControl)e.Item.FindControl("Summary");
			summary.InnerHtml = TextUtility.FormatText(product.Summary, maxWordLength);
		}

		protected void RenderBasketArea(Product product, RepeaterItemEventArgs e)
		{
			HtmlGenericControl buyArea = (HtmlGenericControl)e.Item.FindControl("BuyArea");

			HtmlAnchor buyLink = (HtmlAnchor)e.Item.FindControl("BuyLink");

			// Kits always get the view-kit link, whatever their stock. Other products get a buy
			// link only when BuyEnabled. Otherwise only the link is hidden, and BuyArea keeps the
			// visibility set in markup.
			if (product.IsKit)
			{
				buyArea.Visible = true;
				buyLink.Attributes[js.ClickEvent] = GenerateRedirectToKitPageScript(product);
				buyLink.InnerHtml = UI.Current.ViewKit;
				// The href is a void placeholder; the click script does the navigation or basket
				// call.
				buyLink.HRef = js.Void;

			}
			else if (BuyEnabled(product))
			{
				buyArea.Visible = true;
				buyLink.Attributes[js.ClickEvent] = GenerateAddToBasketScript(product);
				buyLink.InnerHtml = UI.Current.BuyButtonTitle;
				buyLink.HRef = js.Void;
			}
			else
			{
				buyLink.Visible = false;
			}

			HtmlGenericControl price = (HtmlGenericControl)e.Item.FindControl("Price");
			price.InnerHtml = GetPrice(product);
		}

		private string GetDetailsPageUrl(Product product)
		{
			string productDetailsUrl = CurrentCategory != null ?
									   UrlBuilder.GetProductDetailsUrl(product, CurrentCategory)
									   : UrlBuilder.GetProductDetailsUrl(product);
			
			return productDetailsUrl;
		}

		private string GetListingImageUrl(Product product)
		{
			if (product == null)
	        {
				return string.Empty;
	        }
            
			string imageName;
			// Falls back to noimage.png when the product has no main image or its main image has
			// an empty file name.
			if (!imagesByProductIDs.ContainsKey(product.ProductID))
			{
				imageName = "noimage.png";
			}
			else
			{
				imageName = imagesByProductIDs[product.ProductID].FileName;
				if (string.IsNullOrEmpty(imageName))
				{
					imageName = "noimage.png";
				}
			}

			return ProductImageDescriptor.Instance.GetListingImageUrl(imageName);
		}
		/// <summary>
		/// For example, a kit with id 12 whose assembly price is 45.00 shows 45.00 in the user's
		/// currency, not its own Price. A kit without an id or assembly, and any non-kit, shows
		/// product.Price.
		/// </summary>
		private string GetPrice(Product product)
		{
			decimal price;
			if (product.IsKit)
			{
				KitAssembly kitAssembly;
                if (product.ProductID != null && kitAssembliesByProductIDs.ContainsKey(product.ProductID.Value))
                {
					kitAssembly = kitAssembliesByProductIDs[product.ProductID.Value];
					price = kitAssembly.Price;
                }
                else
				{
					price = product.Price;
				}
			}
			else
			{
				price = product.Price;
			}
			return Currency.UserMoney(price);
		}

		private string GenerateAddToBasketScript(Product product)
		{
			// The template takes the product id, basket service URL, basket view template URL and
			// basket content template URL as placeholders 0 to 3.
			return js.JavascriptPrefix + string.Format(Config<Core.Web.Constants.JSConstants>.Current.BuyProductTemplate, product.ProductID, UrlBuilder.BasketServiceUrl, UrlBuilder.BasketViewTemplateUrl, UrlBuilder.BasketContentTemplateUrl);
		}

		private string GenerateRedirectToKitPageScript(Product product)
		{
			return js.JavascriptPrefix + string.Format(js.DocumentLocationPattern, UrlBuilder.GetProductKitDetailsUrl(product));
		}

		private bool BuyEnabled(Product product)
		{
			if (product == null)
			{
				return false;
			}

			// Kits count as available. A non-kit is available when stock is unlimited or the
			// quantity is positive: Limited with Quantity 0 is blocked, unlimited with 0 is
			// allowed.
			bool available = true;
			if (!product.IsKit)
			{
				ProductAvailability productAvailability = ProductService.Instance.GetAvailability(product);
				available = !productAvailability.Limited || productAvailability.Quantity > 0;
			}

			return available;
		}
		private void FillProductImagesDictionary()
		{
			if (Products == null)
			{
				return;
			}

			List<int> productIds = ServiceUtility.GetEntityIds(Products);
			ICriterion listCondition = Expression.In("Product.ProductID", productIds);
			var productImages = ProductImageService.Instance.GetItems(listCondition);

			imagesByProductIDs = new Dictionary<int?, ProductImage>();
			foreach (ProductImage productImage in productImages)
			{
				// If several images are flagged main for one product, the last one enumerated
				// wins.
				if (productImage.IsMain != null && productImage.IsMain.Value)
				{
					imagesByProductIDs[productImage.Product.ProductID] = productImage;
				}
			}
		}

		private string PrepareTitle(string text)
		{
			return TextUtility.ShrinkText(TextUtility.FormatText(text, maxWordLength), maxTitleLength);
		}
		private void FillKitAssemblies()
		{
			if (Products == null)
			{
				return;
			}

			// Products without an id are skipped because kit assemblies are looked up by int id.
			var productIds = (from product in Products
							  where product.ProductID.HasValue
							  select product.ProductID.Value).ToList();

			this.kitAssembliesByProductIDs = KitAssemblyBuilder.GetKitAssembliesByProductIDs(productIds);
		}
	}
}
