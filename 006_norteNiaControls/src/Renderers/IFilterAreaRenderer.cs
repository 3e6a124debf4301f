/*
 * Renderer that is handed the filters area it writes out.
 */
using norteNia.Controls.Filters;

namespace norteNia.Controls.Renderers
{
    public interface IFilterAreaRenderer : IControlRenderer
    {
        IFiltersArea FiltersArea { get; set; }
    }
}
