/*
 * Adds tooltips to rendered markup by writing a script call into a control's mouse-over attribute
 * and a hide call into its mouse-out attribute; the attribute names come from the JSConstants
 * config. One shared instance is exposed through Current. The three AddToolTip overloads each
 * reach the attributes in a different way: through an HtmlTextWriter before a tag is rendered,
 * through an HtmlControl, or through a WebControl. All three write the same pair, with the text
 * escaped first.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norteNia.Core.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Constants;

namespace Core.Web.Objects.Controls
{
    public class PritenoTooltipProvider : IToolTipProvider
    {
        #region constants

        private const string tipFunctionTemplate = "Tip('{0}')";
        private const string untipFunction = "UnTip()";

        /// <summary>
        /// Backslashes are doubled before quotes are escaped. In the other order, the backslash
        /// added in front of each quote would be doubled again. Example: a'b\c becomes a\'b\\c.
        /// Null is returned as is, and String.Format then yields Tip('').
        /// </summary>
        private static string EscapeScriptString(string text)
        {
            return text == null ? text : text.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        #endregion

        #region Static

        private static readonly PritenoTooltipProvider current = new PritenoTooltipProvider();
        public static PritenoTooltipProvider Current
        {
            get
            {
                return current;
            }
        }
        #endregion

        #region IToolTipProvider Members

        /// <summary>
        /// HtmlTextWriter.AddAttribute applies to the next tag begun with RenderBeginTag, so this
        /// must be called before that tag is rendered.
        /// </summary>
        public void AddToolTip(HtmlTextWriter writer, string toolTip)
        {
            writer.AddAttribute(Config<JSConstants>.Current.MouseOverEvent, 
                String.Format(tipFunctionTemplate, EscapeScriptString(toolTip)));
            writer.AddAttribute(Config<JSConstants>.Current.MouseOutEvent, 
                untipFunction);
        }

        public void AddToolTip(HtmlControl control, string toolTip)
        {
            control.Attributes[Config<JSConstants>.Current.MouseOverEvent] =
                String.Format(tipFunctionTemplate, EscapeScriptString(toolTip));
            control.Attributes[Config<JSConstants>.Current.MouseOutEvent] =
                untipFunction;
        }

        public void AddToolTip(System.Web.UI.WebControls.WebControl control, string toolTip)
        {
            control.Attributes[Config<JSConstants>.Current.MouseOverEvent] =
                String.Format(tipFunctionTemplate, EscapeScriptString(toolTip));
            control.Attributes[Config<JSConstants>.Current.MouseOutEvent] =
                untipFunction;
        }
        #endregion
    }
}
