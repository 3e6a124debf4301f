/*
 * Renderer for a paginator, with settable icon URIs for the first, previous, next and last links.
 */
using norteNia.Controls.Collections;

namespace norteNia.Controls.Renderers
{
    public interface IPaginatorRenderer : IControlRenderer
    {
        IPaginator Paginator { get; set; }

        string FirstIconUri { get; set; }

        string PrevIconUri { get; set; }

        string NextIconUri { get; set; }

        string LastIconUri { get; set; }
    }
}
