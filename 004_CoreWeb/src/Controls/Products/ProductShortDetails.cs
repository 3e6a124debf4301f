/*
 * Shows the current product's summary panel: reference, supplier and manufacturer links, stock and
 * price, a quantity input, and a list of attribute values. Almost every property goes back to the
 * host page, which must implement IProductPage; each one casts the page again and throws
 * CustomException otherwise. OnInit disables quantity entry for digital products. OnLoad calls the
 * DataBind override, which queries the product's attribute names and selected values and binds
 * them together with the rest of the control.
 */
using System;

using Core.DBO.Entity.Products;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Utility;

using norteNia.Core.Logging;
using norteNia.Core.Utilities;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Controls.Products
{
	public class ProductShortDetails : FrontControl
	{
		#region Private constants

		/// <summary>
		/// Supplier and manufacturer titles are cut to this length before going into the links.
		/// </summary>
		private const int maxDetailsLength = 20;
		/// <summary>
		/// Argument {0} is the shortened title and {1} is the URL, matching the string.Format calls
		/// below.
		/// </summary>
		private const string manufacturerTemplate = "<a href=\"{1}\">{0}</a>";
		private const string supplierTemplate = "<a href=\"{1}\">{0}</a>";

		#endregion

		#region Designer fields

		protected ProductImages Images;
		protected TextBox QuantityField;
		protected System.Web.UI.WebControls.HiddenField QuantityHiddenField;
		protected System.Web.UI.WebControls.Repeater AttributesRepeater;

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

		public string Availability
		{
			get
			{
				IProductPage page = this.Page as IProductPage;
				if (page == null)
					throw new CustomException("Page should implement IProductPage interface.");

				return page.Availability;
			}
		}

		public int MaxAvailableQuantity
		{
			get
			{
				IProductPage page = this.Page as IProductPage;
				if (page == null)
					throw new CustomException("Page should implement IProductPage interface.");

				return page.MaxAvailableQuantity;
			}
		}

		public bool InStock
		{
			get
			{
				IProductPage page = this.Page as IProductPage;
				if (page == null)
					throw new CustomException("Page should implement IProductPage interface.");

				return page.InStock;
			}
		}

		public decimal Price
		{
			get
			{
				IProductPage page = this.Page as IProductPage;
				if (page == null)
					throw new CustomException("Page should implement IProductPage interface.");

				return page.Price;
			}
		}

		protected string ProductReference
		{
			get
			{
				return TextUtility.FormatText(CurrentProduct.Reference);
			}
		}

		protected string Supplier
		{
			get
			{
				// ShowSupplier checks the same condition, so markup that tests it first never
				// shows an empty link.
				if (CurrentProduct.Supplier == null || CurrentProduct.Supplier.Title == null)
					return string.Empty;
				string title = TextUtility.CutText(CurrentProduct.Supplier.Title, maxDetailsLength);
				string link = UrlBuilder.GetSupplierUrl(CurrentProduct.Supplier);
				return string.Format(supplierTemplate, title, link);
			}
		}

		protected string Manufacturer
		{
			get
			{
				if (CurrentProduct.Manufacturer == null || CurrentProduct.Manufacturer.Title == null)
					return string.Empty;
				string title = TextUtility.CutText(CurrentProduct.Manufacturer.Title, maxDetailsLength);
				string link = UrlBuilder.GetManufacturerUrl(CurrentProduct.Manufacturer);
				return string.Format(manufacturerTemplate, title, link);
			}
		}

		protected bool ShowSupplier
		{
			get
			{
				return CurrentProduct.Supplier != null && CurrentProduct.Supplier.Title != null;
			}
		}

		protected bool ShowManufacturer
		{
			get
			{
				return CurrentProduct.Manufacturer != null && CurrentProduct.Manufacturer.Title != null;
			}
		}

		protected static bool IsVariantsEnabled
		{
			get { return DBO.Static.SiteOptionsCollection.Instance.IsProductAttributesEnabled; }
		}

		/// <summary>
		/// Text that does not parse gives 1, and the result is capped at the stock limit: "5" with
		/// a limit of 3 gives 3, and "abc" gives 1. Without a text box the value is min(0, limit).
		/// </summary>
		public int Quantity
		{
			get
			{
				int quantity = 0;
				if (QuantityField != null)
					if (!int.TryParse(QuantityField.Text, out quantity))
						quantity = 1;
				return Math.Min(quantity, MaxAvailableQuantity);
			}
		}

		public string QuantityFieldID
		{
			get 
			{
				string fieldID;
				// Inventory and kit products use the visible text box; all others use the hidden
				// field, so client script always has a field ID to work with.
				if (IsProductQuantable)
					fieldID = QuantityField.ClientID;
				else
					fieldID = QuantityHiddenField.ClientID;
				return fieldID; 
			}
		}

		public bool IsProductQuantable
		{
			get { return CurrentProduct.IsInventory || CurrentProduct.IsKit; }
		}

		#region Init

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// The null check lets the markup leave out the text box.
			if (QuantityField != null)
				QuantityField.Enabled = !CurrentProduct.IsDigital;
		}

		#endregion

		#region Event handling

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DataBind();
		}

        public override void DataBind()
        {
            // Selects two columns, attribute name and selected value, from the rows where
            // Product.ProductID equals the current product's ID.
            SelectQuery select = new SelectQuery();
            select.AddColumn("Attribute.Name");
            select.AddColumn("SelectedValue.Value");
            select.Where = Expression.Equal("Product.ProductID", CurrentProduct.ProductID);
            AttributesRepeater.DataSource = norteNia.DAL.BusinessObjects.Factory<ProductAttribute>.Current.GetItems(select);
            // Runs after the data source is set, so the attributes repeater binds along with the
            // rest of the control.
            base.DataBind();
        }
		#endregion
	}
}
