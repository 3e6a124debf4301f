namespace Core.Web.Objects.Shopping.ProductKits
{
	#region using

	using System;
	using System.Collections.Generic;
	using norteNia.Core.Config;
	using norteNia.Core.Extension;
	using norteNia.Core.Utilities;
	using Core.DBO.Entity.ProductKits;
	using norteNia.DAL.BusinessObjects;
	using norteNia.Core.Config.Constants;

	#endregion

	/// <summary>
	/// A bundle built from a kit and one group per component. Price, stock, label and orderable
	/// quantity all come from the option selected in each group.
	/// </summary>
	public class KitAssembly : ICloneable
	{
		#region Private Members

		private readonly List<KitAssemblyItem> items = new List<KitAssemblyItem>();

		#endregion		

		#region Public Properties

		/// <summary>
		/// Gets or sets the kit.
		/// </summary>
		/// <value>The kit.</value>
		public Core.DBO.Entity.ProductKits.ProductKit Kit { get; set; }

		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <value>The items.</value>
		public List<KitAssemblyItem> Items
		{
			get { return items; }
		}

		/// <summary>
		/// Gets a value indicating whether [in stock].
		/// </summary>
		/// <value><c>true</c> if [in stock]; otherwise, <c>false</c>.</value>
		public bool InStock
		{
			get { return GetInStock(); }
		}

		/// <summary>
		/// Gets the availability.
		/// </summary>
		/// <value>The availability.</value>
		public string Availability
		{
			get { return GetAssemblyAvailability(); }
		}

		/// <summary>
		/// Gets the max available quantity.
		/// </summary>
		/// <value>The max available quantity.</value>
		public int MaxAvailableQuantity
		{
			get { return GetAssemblyAvailableQuantity(); }
		}

		public bool IsCustomizable
		{
			get { return GetIsCustomizable(); }
		}

		/// <summary>
		/// Gets the price.
		/// </summary>
		/// <value>The price.</value>
		public decimal Price
		{
			get
			{
				// The kit's own price plus the SubTotal of each group's selected option. A group
				// with no selection adds nothing.
				var price = Kit.Price;

				if (Items != null)
				{
					foreach (var item in Items)
					{
						if (item.SelectedProductKitItem != null)
						{
							price += item.SelectedProductKitItem.SubTotal;
						}
					}
				}

				return price;
			}
		}

		#endregion

		#region Public members

		/// <summary>
		/// Returns a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public object Clone()
		{
			// Requires Kit to be set. The kit and every group are cloned rather than shared with
			// this instance.
			var kitAssembly = new KitAssembly
			{
				Kit = this.Kit.Clone() as Core.DBO.Entity.ProductKits.ProductKit
			};

			foreach (var item in this.Items)
			{
				kitAssembly.Items.Add(item.Clone() as KitAssemblyItem);
			}

			return kitAssembly;
		}

		#endregion		

		#region Private members

		/// <summary>
		/// Gets a value indicating whether [in stock].
		/// </summary>
		/// <value><c>true</c> if [in stock]; otherwise, <c>false</c>.</value>
		private bool GetInStock()
		{
			if (Items == null)
			{
				return false;
			}

			// In stock only when every group has a selection and at least one group offers
			// options. An empty group list counts as out of stock.
			return !AssemblyItemsWithoutSelectedProductsExist && !AssemblyIsEmpty;
		}

		private bool GetIsCustomizable()
		{
			if (Items == null)
			{
				return false;
			}

			// Customisable only when some group offers more than one option. Single-option groups
			// give no choice.
			var result = Items.Exists(assemblyItem =>
			{
				return assemblyItem.Items != null
					&& assemblyItem.Items.Count > 1;
			});

			return result;
		}

		/// <summary>
		/// Gets a value indicating whether [assembly items without selected products exist].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [assembly items without selected products exist]; otherwise, <c>false</c>.
		/// </value>
		private bool AssemblyItemsWithoutSelectedProductsExist
		{
			get
			{
				if (Items == null)
				{
					return false;
				}

				var result = Items.Exists(assemblyItem =>
				{
					return assemblyItem.SelectedProductKitItem == null;
				});

				return result;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [assembly is empty].
		/// </summary>
		/// <value><c>true</c> if [assembly is empty]; otherwise, <c>false</c>.</value>
		private bool AssemblyIsEmpty
		{
			get
			{
				if (Items.IsNullOrEmpty())
				{
					return true;
				}

				var result = Items.Exists(assemblyItem =>
				{
					// The bundle is empty when no group lists any option, even if groups exist.
					return !assemblyItem.Items.IsNullOrEmpty();
				});

				return !result;
			}
		}

		/// <summary>
		/// Gets the assembly available quantity.
		/// </summary>
		private int GetAssemblyAvailableQuantity()
		{
			if (Items.IsNullOrEmpty())
			{
				return 0;
			}

			// The configured maximum is the starting limit for the per-group loop.
			var minQuantity = Config<Constants.Constants>.Current.MaxProductQunatity;

			foreach (var productGroup in Items)
			{
				// A group with no selection gives 0, so the bundle's quantity comes out as 0.
				var locMinQuantity = 0;

				if (null != productGroup.SelectedProductKitItem)
				{
					var component = productGroup.SelectedProductKitItem;

					var maxQuantity = KitAssemblyBuilder.GetProductMaxQuantity(component.Product);

					// This is integer division, giving the number of whole bundles the component's
					// stock covers. For example, a maximum of 10 with 3 per bundle gives 3.
					locMinQuantity = maxQuantity / component.Quantity;
				}

				minQuantity = minQuantity.MinWith(locMinQuantity);
			}

			return minQuantity;
		}

		/// <summary>
		/// Gets the assembly availability.
		/// </summary>
		private string GetAssemblyAvailability()
		{
			// The label follows InStock, and both texts come from UI configuration.
			if (!InStock)
			{
				return Config<Constants.UI.UI>.Current.OutOfStock;
			}

			return Config<Constants.UI.UI>.Current.InStock;
		}

		#endregion
	}
}
