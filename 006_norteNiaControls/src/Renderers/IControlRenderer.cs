/*
 * Base renderer contract: write the control's output to the given HtmlTextWriter.
 */
using System.Web.UI;

namespace norteNia.Controls.Renderers
{
    public interface IControlRenderer
    {
        void RenderControl(HtmlTextWriter writer);
    }
}
