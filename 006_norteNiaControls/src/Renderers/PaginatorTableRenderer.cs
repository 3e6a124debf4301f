/*
 * Renders a paginator as a single-row HTML table, and renders nothing when there is at most one
 * page. The row holds optional first and previous icon cells, then one cell with all page numbers,
 * then optional next and last icon cells. Each optional cell appears according to the matching
 * visibility flag on Paginator. The icon and page-number markup comes from the inherited Render
 * methods.
 */
using System.Web.UI;


namespace norteNia.Controls.Renderers
{
    /// <summary>
    /// Summary description for PaginatorTableRenderer.
    /// </summary>
    public class PaginatorTableRenderer : PaginatorBaseRenderer
    {
        public override void RenderControl(HtmlTextWriter writer)
        {
            if (Paginator.PageCount > 1)
            {
                // Attributes are added before RenderBeginTag because HtmlTextWriter applies them
                // to the next tag it opens, here the table.
                writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                if (Paginator.FirstPageButtonVisible)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    RenderFirstPageIcon(writer);
                    writer.RenderEndTag();
                }
                if (Paginator.PrevPageButtonVisible)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    RenderPrevPageIcon(writer);
                    writer.RenderEndTag();
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                // Runs PageCount times from StartPageIndex: with StartPageIndex 0 and PageCount 3,
                // page numbers 0, 1 and 2 are written into this one cell.
                for (int i = Paginator.StartPageIndex; i < Paginator.StartPageIndex + Paginator.PageCount; i++)
                {
                    RenderPageNumber(writer, i);
                }
                writer.RenderEndTag();
                if (Paginator.NextPageButtonVisible)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    RenderNextPageIcon(writer);
                    writer.RenderEndTag();
                }
                if (Paginator.LastPageButtonVisible)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    RenderLastPageIcon(writer);
                    writer.RenderEndTag();
                }
                // These two end tags close the row and then the table, in the reverse order of
                // their begin tags.
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
        }
	}
}
