/*
 * Renderer that is handed the ActionResultView whose output it writes.
 */
using norteNia.Controls.Messages;

namespace norteNia.Controls.Renderers
{
    public interface IActionResultRenderer : IControlRenderer
    {
        ActionResultView ResultView { get; set; }
    }
}
