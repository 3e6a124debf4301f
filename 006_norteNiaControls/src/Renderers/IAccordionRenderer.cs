/*
 * Renderer that is handed the Accordion control it writes out.
 */
using norteNia.Controls.Accordions;

namespace norteNia.Controls.Renderers
{
    public interface IAccordionRenderer : IControlRenderer
    {
        Accordion Accordion { get; set; }
    }
}
