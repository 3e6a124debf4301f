/*
 * Base for renderers that draw product listings, with helpers for details links, image URLs and
 * prices. Prices can come from kit assemblies. FillKitAssemblies builds the assemblies for every
 * product in the attached listing and indexes them by product ID. GetPrice then uses an assembly's
 * price in place of the product's own. Subclasses should call FillKitAssemblies at the start of
 * each render, before pricing anything.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

using Core.Web.Objects.Upload;
using Core.Web.Objects.Presentation;


using norteNia.Controls.Renderers;
using Core.DBO.Service.Products;
using Core.Web.Objects.Utility;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using Core.Web.Objects.Shopping.ProductKits;
using Core.DBO.Entity.Products;
using norteNia.Core.Utilities;

namespace Core.Web.Controls.Products.Renderers
{
	public abstract class AbstractProductListingRenderer : AbstractControlRenderer, IProductListingRenderer
	{
		private ProductsListingControl productListing;
		/// <summary>
		/// Stays null until FillKitAssemblies runs, and until then GetKitAssembly always returns
		/// null.
		/// </summary>
		private Dictionary<int, KitAssembly> kitAssembliesByProductIDs;

		public ProductsListingControl ProductListing
		{
			get { return productListing; }
			set { productListing = value; }
		}
	
		protected string GetDetailsPageUrl(Product product)
		{
			string result = string.Empty;
			// A product without an ID gets an empty URL, so the link points nowhere rather than
			// failing.
			if (product != null)
			{
				if (product.ProductID.HasValue)
				{
					result = UrlBuilder.GetProductDetailsUrl(product.ProductID);
				}
			}
			return result;
		}

		protected string GetListingUrl(Product product)
		{
			string result = string.Empty;
			if (product != null && !String.IsNullOrEmpty(product.ImageName))
			{
				result = ProductImageDescriptor.Instance.GetListingImageUrl(product.ImageName);
			}
			return result;
		}

		protected string GetImageUrl(Product product)
		{
			string result = string.Empty;
			if (product != null && !String.IsNullOrEmpty(product.ImageName))
			{
				result = ProductImageDescriptor.Instance.GetMainImageUrl(product.ImageName);
			}
			return result;
		}

		protected string GetPrice(Product product)
		{
			decimal? price = null;
			// A kit assembly's price comes first. Without one, the product's own price is used. If
			// neither has a value, the result is an empty string.
			KitAssembly assembly = GetKitAssembly(product);
			if (assembly != null)
				price = assembly.Price;
			else if(product != null)
				price = product.Price;

			if (price.HasValue)
				return CurrencyHelper.UserMoney(price);

			return String.Empty;
		}

		private KitAssembly GetKitAssembly(Product product)
		{
			if (kitAssembliesByProductIDs != null && product != null)
			{
				if (product.ProductID.HasValue)
				{
					if (kitAssembliesByProductIDs.ContainsKey(product.ProductID.Value))
						return kitAssembliesByProductIDs[product.ProductID.Value];
				}
			}
			return null;
		}

		protected void FillKitAssemblies()
		{
			// An empty dictionary here means no product gets an assembly, so each one falls back
			// to its own price.
			if (ProductListing == null || ProductListing.Products == null)
			{
				kitAssembliesByProductIDs = new Dictionary<int, KitAssembly>();
				return;
			}
			// Copies the listing's products into a List, the form BuildAssemblies takes.
			List<Product> productsToShow = new List<Product>(ProductListing.Products);
			IKitAssemblyBuilder assemblyBuilder = new KitAssemblyBuilder();
			List<KitAssembly> assemblies = assemblyBuilder.BuildAssemblies(productsToShow);
			kitAssembliesByProductIDs = KitAssemblyBuilder.GetKitAssembliesByProductIDs(assemblies);
		}
	}
}
