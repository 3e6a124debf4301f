/*
 * Renderer that is handed the PageTitle control it writes out.
 */
using norteNia.Controls.PageTitles;

namespace norteNia.Controls.Renderers
{
    public interface IPageTitleRenderer : IControlRenderer
    {
        PageTitle PageTitle { get; set; }
    }
}
