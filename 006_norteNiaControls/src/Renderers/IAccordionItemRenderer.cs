/*
 * Renderer that is handed the accordion item it writes out.
 */
using norteNia.Controls.Accordions;

namespace norteNia.Controls.Renderers
{
    public interface IAccordionItemRenderer : IControlRenderer
    {
        IAccordionItem Item { get; set; }
    }
}
