/*
 * Writes a special-offer product listing as HTML: an outer div holding ul rows of two li blocks,
 * the first with the left-column class and the second with the right-column class. Each block
 * shows a special-offer label, a linked image, a shortened title and summary, and a details link.
 * CSS classes and texts come from configuration. All rows draw from one enumerator over
 * ProductListing.Products, so each product appears once and in list order.
 */
namespace Core.Web.Controls.Products.Renderers
{
    using System.Collections.Generic;
    using System.Web.UI;
    using Core.DBO.Entity.Products;
    using Core.Web.Constants;
    using Core.Web.Constants.UI;
    using norteNia.BLL.Web;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Utilities;
    
    public class SpecialOfferProductRenderer : AbstractProductListingRenderer
    {
        /// <summary>
        /// Gets the CSS constants.
        /// </summary>
        /// <value>The CSS constants.</value>
        protected CssConstants Css
        {
            // Read from configuration on each access rather than kept in a field.
            get { return Config<CssConstants>.Current; }
        }
        
        /// <summary>
        /// Renders control into specified <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void RenderControl(HtmlTextWriter writer)
        {
            // HtmlTextWriter applies attributes added before RenderBeginTag to that tag, so every
            // AddAttribute call here comes before the tag it belongs to.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.SpecialOfferProductsBlockClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            // With no product list, an empty outer div is still written.
            if (ProductListing.Products != null)
            {
                int count = ProductListing.Products.Count;
                // Rows are the count divided by two, rounded up: 5 products give 2 + 1 = 3 rows,
                // with the last row holding only a left-column block; 0 products give no rows.
                int rowsCount = count / 2 + count % 2;
                IEnumerator<Product> productsEnumerator = ProductListing.Products.GetEnumerator();
                for (int rowNumber = 0; rowNumber < rowsCount; rowNumber++)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.ProductsBlockRowClass);
                    writer.RenderBeginTag(HtmlTextWriterTag.Ul);
                    // MoveNext guards each column, so the final row of an odd-sized list simply
                    // omits the right block.
                    if (productsEnumerator.MoveNext())
                    {
                        RenderProductBlock(writer, productsEnumerator.Current, Css.ProductsBlockLeftColumnClass);
                    }
                    if (productsEnumerator.MoveNext())
                    {
                        RenderProductBlock(writer, productsEnumerator.Current, Css.ProductsBlockRightColumnClass);
                    }
                    writer.RenderEndTag();
                }
            }
            writer.RenderEndTag();
        }
        
        private void RenderProductBlock(HtmlTextWriter writer, Product product, string columnClass)
        {
            string detailsUrl = GetDetailsPageUrl(product);
            string imageUrl = GetListingUrl(product);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, columnClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Li);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.SpecialOfferProductBlockClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.SpecialOfferProductBlockInnerClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.RenderBeginTag(HtmlTextWriterTag.Dl);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.SpecialOfferLabelClass);
            // The label's background image path is the application path joined with the configured
            // image path.
            writer.AddStyleAttribute(
                HtmlTextWriterStyle.BackgroundImage,
                BaseApplication.ApplicationPath + Config<UI>.Current.SpecialOfferImage);
            writer.RenderBeginTag(HtmlTextWriterTag.Dt);
            writer.Write(Config<UI>.Current.SpecialOffer);
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.ProductBlockImageClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Dt);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, detailsUrl);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, imageUrl);
            // The alt text uses the full formatted title, while the heading below shortens it.
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, TextUtility.FormatText(product.Title));
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Dd);

            writer.RenderBeginTag(HtmlTextWriterTag.H3);
            // Title and summary pass through FormatText and then ShrinkText, each with its own
            // fixed arguments, which keeps the heading and summary short inside the block.
            writer.Write(TextUtility.ShrinkText(TextUtility.FormatText(product.Title, 10), 20));
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.P);
            writer.Write(TextUtility.ShrinkText(TextUtility.FormatText(product.Summary, 20), 50));
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, Css.ProductBlockDetailsClass);
            writer.RenderBeginTag(HtmlTextWriterTag.P);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, detailsUrl);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.Write(Config<UI>.Current.ViewItNow);
            writer.RenderEndTag();
            writer.RenderEndTag();

            // Closing tags must mirror the opening order: dd, dl, inner div, outer div, and
            // finally li.
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderEndTag();
        }
    }
}
