namespace Core.Web.Objects.Shopping.ProductKits
{
	#region Using

	using System;
	using System.Collections.Generic;
	using norteNia.BLL.Payment;
	using norteNia.Core.Commands;
	using norteNia.Core.Config;
	using norteNia.Core.Constants;
	using norteNia.Core.Model;
	using Core.DBO.Entity.Categories;
	using Core.DBO.Entity.ProductKits;
	using Core.DBO.Entity.Products;
	using norteNia.Core.Utilities;
	using norteNia.Core.Extension;
	using norteNia.DAL.BusinessObjects;

	#endregion

	/// <summary>
	/// Wraps assebmly item
	/// </summary>
	public class KitAssemblyItem : IOrderItem, ICloneable
	{
		#region Private Members

		/// <summary>
		/// These are the options this group offers. Nothing here ties SelectedProductKitItem to
		/// this list.
		/// </summary>
		private readonly List<ProductKitItem> items = new List<ProductKitItem>();

		/// <summary>
		/// One list is shared by every instance. Adding to it would show the items under all
		/// groups.
		/// </summary>
		private static readonly IList<IOrderItem> emptyList = new List<IOrderItem>();

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the category.
		/// </summary>
		/// <value>The category.</value>
		public Category Category { get; set; }

		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <value>The items.</value>
		public List<ProductKitItem> Items
		{
			get { return items; }
		}

		/// <summary>
		/// Gets or sets the selected product kit item.
		/// </summary>
		/// <value>The selected product kit item.</value>
		public ProductKitItem SelectedProductKitItem { get; set; }

		#endregion

		#region	IOrder implementation

		/// <summary>
		/// Always 0, and assigned values are discarded.
		/// </summary>
		public int ID
		{
			get { return 0; }
			set { /* do nothing */ }
		}

		public string EntityTitle
		{
			get { return Title; }
		}

		/// <summary>
		/// The order-line members read the selected option. With no selection they return null, 0
		/// or false.
		/// </summary>
		public int? ProductID
		{
			get
			{
				int? productID = null;

				if (null != this.SelectedProductKitItem)
				{
					// A selected option is assumed to carry a Product.
					productID = this.SelectedProductKitItem.Product.ProductID;
				}
				
				return productID;
			}
		}

		public string Reference
		{
			get
			{
				string reference = null;

				if (null != this.SelectedProductKitItem)
				{
					reference = this.SelectedProductKitItem.Product.Reference;
				}

				return reference;
			}
		}

		public string Title
		{
			get
			{
				string title = null;

				if (null != this.SelectedProductKitItem)
				{
					title = this.SelectedProductKitItem.Title;
				}

				return title;
			}
		}

		public string Description
		{
			get
			{
				string description = null;

				if (null != this.SelectedProductKitItem)
				{
					description = this.SelectedProductKitItem.Product.Description;
				}

				return description;
			}
		}

		public decimal Price
		{
			get
			{
				var price = 0M;

				if (null != this.SelectedProductKitItem)
				{
					price = this.SelectedProductKitItem.Price;
				}

				return price;
			}
		}

		public int Quantity
		{
			get
			{
				var quantity = 0;

				if (null != this.SelectedProductKitItem)
				{
					quantity = this.SelectedProductKitItem.Quantity;
				}

				return quantity;
			}
			// The value is written to the selected option, whose Quantity the getter reads.
			// With no selection the value is dropped.
			set
			{
				if (null != this.SelectedProductKitItem)
				{
					this.SelectedProductKitItem.Quantity = value;
				}
			}
		}

		public decimal DiscountAmount { get; set; }

		public decimal SubTotal
		{
			// Price times Quantity, so 4.50 × 2 gives 9.00. DiscountAmount is not applied here.
			get { return this.Price * Quantity; }
		}

		public bool IncludeVAT
		{
			get
			{
				var includeVAT = false;

				if (null != this.SelectedProductKitItem)
				{
					var productIncludeVAT = this.SelectedProductKitItem.Product.IncludeVAT;

					// An unset VAT flag on the product counts as not including VAT.
					if (null != productIncludeVAT)
					{
						includeVAT = this.SelectedProductKitItem.Product.IncludeVAT.Value;
					}
				}

				return includeVAT;
			}
		}

		public bool IsDigital
		{
			get
			{
				var isDigital = false;

				if (null != this.SelectedProductKitItem)
				{
					isDigital = this.SelectedProductKitItem.Product.IsDigital;
				}

				return isDigital;
			}
		}

		/// <summary>
		/// A flag indicating whether the instance has child components.
		/// </summary>
		/// <remarks>A product kit item cannot have child components since it is a product linked to a category that is in its turn child of the Kit's component.</remarks>
		public bool IsComplex
		{
			get { return false; }
		}

		/// <summary>
		/// Sub components.
		/// </summary>
		/// <remarks>A product kit item cannot have child components since it is a product linked to a category that is in its turn child of the Kit's component.</remarks>
		public IList<IOrderItem> SubItems
		{
			get { return emptyList; }
		}

		/// <param name="order">The order.</param>
		/// <remarks>Must not have been called.</remarks>
		public CommandResultInfo Save(IOrder order)
		{
			// This always throws, so callers must not save a group through the order interface.
			throw new System.NotSupportedException();
		}
		#endregion

		#region	ICloneable Members

		/// <summary>
		/// Returns a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public object Clone()
		{
			var item = new KitAssemblyItem();

			// Transfer items
			foreach (var dupeItem in this.Items)
			{
				item.Items.Add(dupeItem.Clone() as ProductKitItem);
			}

			// Category must be set. The selection is cloned on its own rather than taken from the
			// copied Items.
			item.Category = this.Category.Clone() as Category;
			item.SelectedProductKitItem = null == this.SelectedProductKitItem
				? null
				: this.SelectedProductKitItem.Clone() as ProductKitItem;

			return item;
		}

		#endregion
	}
}
