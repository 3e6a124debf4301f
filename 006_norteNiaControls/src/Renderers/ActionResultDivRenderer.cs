using System;
using System.Web.UI;
using norteNia.Core;
using norteNia.Core.Utilities;
using norteNia.Controls.Messages;

namespace norteNia.Controls.Renderers
{
	/// <summary>
	/// Summary description for ActionResultDivRenderer.
	/// </summary>
	public class ActionResultDivRenderer : AbstractControlRenderer, IActionResultRenderer
    {
        /// <summary>
        /// Gets or sets ActionResultView object to render.
        /// </summary>
        private ActionResultView resultView;
        /// <summary>
        /// Gets or sets ActionResultView object to render.
        /// </summary>
        public ActionResultView ResultView
        {
            get { return resultView; }
            set { resultView = value; }
        }
        /// <summary>
        /// Render Output. Writes output to the given HtmlTextWriter.
        /// </summary>
        /// <param name="writer">HtmlTextWriter as output media.</param>
        public override void RenderControl(HtmlTextWriter writer)
        {
            // Writes nothing at all when there is no source or no result, so no empty div appears.
            if (ResultView.ActionResultSource != null && ResultView.ActionResultSource.ActionResult != null)
            {
                ActionResultDescriptor actionResult = ResultView.ActionResultSource.ActionResult;
                // Only Info uses the success class. Every other result value is styled as an
                // error.
                if (actionResult.Result.Equals(ActionResults.Success))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, ResultView.SuccessCssClass);
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, ResultView.ErrorCssClass);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                // When HtmlEncode is false, the description is written raw into the page as it
                // stands.
                if (actionResult.HtmlEncode)
                {
                    writer.Write(TextUtility.FormatText(actionResult.Description));
                }
                else
                {
                    writer.Write(actionResult.Description);
                }
                writer.RenderEndTag();
               
            }
        }
    }
}
