/*
 * Contract for writing the field view of one validator input to an HtmlTextWriter.
 */
using System.Web.UI;
using norteNia.Controls.Inputs;

namespace norteNia.Controls.Collections.InputColumns
{
    public interface IFieldViewRenderer
    {
        void RenderFieldView(HtmlTextWriter writer, IValidatorInput input);
    }
}
