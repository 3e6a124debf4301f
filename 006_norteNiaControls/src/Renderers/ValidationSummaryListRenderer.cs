using System.Collections.Generic;
using System.Web.UI;

using norteNia.Controls.Constants;
using norteNia.Controls.Messages;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Renderers
{
    /// <summary>
    /// Renders an Unordered list of validation messages contained with an instance of <see cref="ValidationSummary"/>
    /// </summary>
    public class ValidationSummaryListRenderer : AbstractControlRenderer, IValidationSummaryRenderer
    {
        private IValidationSummary summary;

        /// <summary>
        /// Validator summary Reference
        /// </summary>
        public IValidationSummary Summary
        {
            get { return summary; }
            set { summary = value; }
        }

        /// <summary>
        /// Renders <see cref="ValidationSummary"/> instance into <see cref="HtmlTextWriter"/> stream
        /// </summary>
        /// <param name="writer"><see cref="HtmlTextWriter"/> stream used for rendering</param>
        public override void RenderControl(HtmlTextWriter writer)
        {
            // Nothing is rendered when the list is null or empty, so a page without errors gets no
            // empty box or header.
            IList<string> errorMessages = Summary.GetErrorMessages();

            if (errorMessages != null && errorMessages.Count > 0)
            {
                writer.AddAttribute(html.ClassAttribute, Summary.CssClass);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                {
                    // The header text and the messages are written as they are, with no HTML
                    // encoding at this point.
                    writer.Write(Summary.HeaderText);
                    writer.RenderBeginTag(HtmlTextWriterTag.Ul);
                    {
                        foreach (string errorMessage in errorMessages)
                        {
                            writer.RenderBeginTag(HtmlTextWriterTag.Li);
                            writer.Write(errorMessage);
                            writer.RenderEndTag();
                        }
                    }
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
        }
    }
}
