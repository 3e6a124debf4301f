/*
 * Control renderer that draws breadcrumbs from an assignable IBreadCrumbsSource.
 */
using norteNia.Controls.Renderers;

namespace norteNia.BLL.Controls
{
    public interface IBreadCrumbsRenderer : IControlRenderer
    {
        IBreadCrumbsSource Source { get; set; }
    }
}
