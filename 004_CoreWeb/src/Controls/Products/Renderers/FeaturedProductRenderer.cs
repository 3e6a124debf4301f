/*
 * Draws featured products as a div of two-column rows, each row a ul with up to two li blocks. Kit
 * assemblies are refreshed first, so GetPrice can use kit prices. One enumerator runs through all
 * rows, filling the left column and then the right. Each block shows a linked listing image, a
 * shortened linked title, a shortened summary and, for products that are not kits, a price.
 */
using System.Web.UI;

using Core.Web.Constants;

using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;

namespace Core.Web.Controls.Products.Renderers
{
	public class FeaturedProductRenderer : AbstractProductListingRenderer
	{
		protected CssConstants Css
		{
			get { return Config<CssConstants>.Current; }
		}


		public override void RenderControl(HtmlTextWriter writer)
		{
			FillKitAssemblies();
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.FeaturedProductsBlockClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			
			int productsCount = ProductListing.Products.Count;
			// This rounds up, so an odd count gets one more row: 5 products give 5/2 + 5%2 = 2 + 1
			// = 3 rows.
			int rowsCount = productsCount / 2 + productsCount % 2;

			System.Collections.Generic.IEnumerator<DBO.Entity.Products.Product> enumerator = ProductListing.Products.GetEnumerator();
			for (int row = 0; row < rowsCount; row++)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.ProductsBlockRowClass);
				writer.RenderBeginTag(HtmlTextWriterTag.Ul);
				// In the last row of an odd count, the second MoveNext returns false, so the row
				// holds only a left-column block. With zero products there are no rows and only
				// the outer div is written.
				if (enumerator.MoveNext())
					RenderProductBlock(writer, enumerator.Current, Css.ProductsBlockLeftColumnClass);
				if (enumerator.MoveNext())
					RenderProductBlock(writer, enumerator.Current, Css.ProductsBlockRightColumnClass);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		private void RenderProductBlock(HtmlTextWriter writer, DBO.Entity.Products.Product product,string columnClass)
		{
			string detailsPageUrl = GetDetailsPageUrl(product);
			string listingUrl = GetListingUrl(product);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, columnClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Li);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.FeaturedProductBlockClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.ProductBlockPreviewClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Dl);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.ProductBlockImageClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Dt);
			// The image and the title each link to the details page, and both use the same URL,
			// computed once above.
			writer.AddAttribute(HtmlTextWriterAttribute.Href, detailsPageUrl);
			writer.RenderBeginTag(HtmlTextWriterTag.A);
			writer.AddAttribute(HtmlTextWriterAttribute.Src, listingUrl);
			// Reads product.Title without a null check, so ProductListing.Products must not
			// contain null entries.
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, TextUtility.FormatText(product.Title));
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.ProductBlockDescriptionClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Dd);
			writer.RenderBeginTag(HtmlTextWriterTag.H3);
			writer.AddAttribute(HtmlTextWriterAttribute.Href, detailsPageUrl);
			writer.RenderBeginTag(HtmlTextWriterTag.A);
			writer.Write(TextUtility.ShrinkText(TextUtility.FormatText(product.Title,10),20));
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.P);
			writer.Write(TextUtility.ShrinkText(TextUtility.FormatText(product.Summary, 15), 50));
			writer.RenderEndTag();
			// Kits get no options or price block at all, so no price is shown for them here.
			if (!product.IsKit)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.ProductOptionsBlockClass);
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.ProductBlockPriceClass);
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				writer.Write(GetPrice(product));
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
			// These four calls close the dd, dl, inner div and li, the reverse of the order they
			// were opened in.
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
}
