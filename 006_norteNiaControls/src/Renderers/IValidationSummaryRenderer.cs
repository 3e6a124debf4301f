/*
 * Renderer that is handed the validation summary it writes out.
 */
using norteNia.Controls.Messages;

namespace norteNia.Controls.Renderers
{
    public interface IValidationSummaryRenderer : IControlRenderer
    {
        IValidationSummary Summary { get; set; }
    }
}
