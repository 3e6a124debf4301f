/*
 * Lists the attributes attached to the product currently held in the shared entity storage. OnInit
 * narrows the grid to rows whose Product.ProductID equals that product's ID. ForceDataBind reloads
 * the rows on demand, and AddRow puts a new ProductAttribute row for a given attribute into the
 * grid.
 */
using System;
using norteNia.Controls;
using norteNia.DAL.Queries.Expressions;
using Core.DBO;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Products;
using Core.DBO.Static;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for ProductAttributeListing.
	/// </summary>
	public class ProductAttributeListing : Objects.Controls.CoreListingControl<ProductAttribute>, IStatelessControl
	{
		#region Filter Controls
		protected Objects.Controls.FilterTextBox SearchBox;
		#endregion

		/// <summary>
		/// Null when the storage has no Product bean or the bean has no current item, so the
		/// condition built in OnInit then compares against null.
		/// </summary>
		protected int? CurrentProductID
		{
			get
			{
				int? result = null;
				if (Global.EntityStorage.GetBean<Product>() != null)
				{
					var product = Global.EntityStorage.GetBean<Product>().CurrentItem;
					if (product != null)
					{
						result = product.ProductID;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// handles the OnInit event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			DefaultCondition = Expression.Equal("Product.ProductID", CurrentProductID);
		}

		/// <summary>
		/// Reloads the listing data
		/// </summary>
		public void ForceDataBind()
		{
			RetrieveData();
		}

		public void AddRow(Attribute attribute)
		{
			Grid.AddRow(new ProductAttribute {Attribute = attribute});
		}
	}
}
