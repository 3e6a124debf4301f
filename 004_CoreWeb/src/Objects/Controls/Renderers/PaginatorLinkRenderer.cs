/*
 * Writes pager markup as plain links: a div holding an optional Previous link, a list of numbered
 * page links ending with a View All item, and an optional Next link. Nothing is written when there
 * is one page or none. Page numbers are shown one-based, while the current page and the URL
 * placeholder are zero-based. Each link URL comes from the link paginator's template with its "^"
 * marker replaced.
 */
namespace Core.Web.Objects.Controls.Renderers
{
    using System.Web.UI;
    using norteNia.Controls.Collections;
    using norteNia.Controls.Renderers;
    using norteNia.Core.Config.Constants;

    using Core.Web.Constants;

    public class PaginatorLinkRenderer : AbstractControlRenderer, IPaginatorRenderer
    {
        public IPaginator Paginator { get; set; }
        public string FirstIconUri { get; set; }
        public string PrevIconUri { get; set; }
        public string NextIconUri { get; set; }
        public string LastIconUri { get; set; }

        public override void RenderControl(HtmlTextWriter writer)
        {
            if (Paginator.PageCount > 1)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "select-pages-search-results");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);

                if(Paginator.PrevPageButtonVisible)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "previous-style");
                    writer.RenderBeginTag(HtmlTextWriterTag.P);

                    writer.AddAttribute(HtmlTextWriterAttribute.Href, Paginator.PrevPageReference);
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.Write("Previous");
                    writer.RenderEndTag();
                    
                    writer.RenderEndTag();
                }

                writer.RenderBeginTag(HtmlTextWriterTag.Ul);
                // Covers PageCount numbers starting at StartPageIndex; for example, a start of 1
                // with 5 pages renders the numbers 1 to 5.
                for (int i = Paginator.StartPageIndex; i < Paginator.StartPageIndex + Paginator.PageCount; i++)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Li);

                    RenderPageNumber(writer, i);

                    writer.RenderEndTag();
                }

                writer.AddAttribute(HtmlTextWriterAttribute.Class, "last-item");
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                
                // Here the "^" marker takes the configured all-pages parameter instead of a page
                // index.
                writer.AddAttribute(HtmlTextWriterAttribute.Href, (Paginator as LinkPaginator).UrlTemplate.Replace("^", Config<UrlConstants>.Current.AllUrlParam));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write("View All");
                writer.RenderEndTag();

                // Closes the View All item and then the list, so the Next link sits outside the
                // list but inside the div.
                writer.RenderEndTag();
                writer.RenderEndTag();

                if (Paginator.NextPageButtonVisible)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "next-style");
                    writer.RenderBeginTag(HtmlTextWriterTag.P);
                    
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, Paginator.NextPageReference);
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.Write("Next");
                    writer.RenderEndTag();
                    
                    writer.RenderEndTag();
                }

                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// Shows the current page as bare text and any other page as a link. Example: with
        /// CurrentPage 2, page number 3 is plain text, and page number 4 links to the template with
        /// "^" replaced by 3.
        /// </summary>
        protected void RenderPageNumber(HtmlTextWriter writer, int pageNumber)
        {
            if (pageNumber - 1 == Paginator.PageableControl.CurrentPage)
            {
                writer.Write(pageNumber);
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, (Paginator as LinkPaginator).UrlTemplate.Replace("^", (pageNumber - 1).ToString()));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write(pageNumber);
                writer.RenderEndTag();
            }
        }
    }
}
