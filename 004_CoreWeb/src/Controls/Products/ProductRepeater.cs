/*
 * Renders a list of products through a Repeater and hands each item to the base class, which draws
 * its main area and then its basket area.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;

using Core.DBO.Entity.Products;

namespace Core.Web.Controls.Products
{
	public class ProductRepeater : BaseProductRepeater
	{
		protected Repeater Items;

		protected override IEnumerable<Product> Products
		{
			// Gives null when the data source is not an IEnumerable<Product>.
			get { return Items.DataSource as IEnumerable<Product>; }
		}

		public object DataSource
		{
			get { return Items.DataSource; }
			set { Items.DataSource = value; }
		}

		protected void ProductDataBoundHandler(object sender, RepeaterItemEventArgs e)
		{
			// Header, footer and separator rows carry no product, so only Item and AlternatingItem
			// rows are rendered.
			if (e.Item.ItemType != ListItemType.Item &&
				e.Item.ItemType != ListItemType.AlternatingItem)
				return;
			Product product = e.Item.DataItem as Product;
			if (product == null)
				return;

			RenderMainArea(product, e);
			RenderBasketArea(product, e);
		}
	}
}
