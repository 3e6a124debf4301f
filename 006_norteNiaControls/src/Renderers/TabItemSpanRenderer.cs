/*
 * Renders one tab as a link wrapping a span with the formatted title. The class is chosen from the
 * item's active, normal or disabled class, and only enabled, inactive tabs get a click handler, so
 * clicking the active or a disabled tab does nothing. Item must be set before rendering.
 */
using System;
using System.Web.UI;

using norteNia.Core.Utilities;
using norteNia.Controls.Tabs;
using norteNia.Controls.Constants;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Renderers
{
    /// <summary>
    /// Renders <see cref="TabItem"/> control as a &lt;span&gt; tag inside a link
    /// </summary>
    public class TabItemSpanRenderer : AbstractControlRenderer, IControlRenderer
    {
        private ITabItem item;

        /// <summary>
        /// Tab item to render
        /// </summary>
        public ITabItem Item
        {
            get { return item; }
            set { item = value; }
        }

        /// <summary>
        /// Renders <see cref="ITabItem"/> instance into <see cref="HtmlTextWriter"/> stream
        /// </summary>
        /// <param name="writer"><see cref="HtmlTextWriter"/> stream used for rendering</param>
        public override void RenderControl(HtmlTextWriter writer)
        {
            string cssClass = item.Active ? item.ActiveCssClass : item.CssClass;
            // Disabled overrides only an inactive tab; an active tab keeps ActiveCssClass even
            // when disabled.
            if (!item.Enabled && !item.Active)
            {
                cssClass = item.DisabledCssClass;
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            if(item.Width != null)
            {
                // Width is written in pixels, so a width of 120 becomes "120px".
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, item.Width.Value + "px");
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Href, js.Void);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            {
                if (item.Enabled && !item.Active)
                {
                    // Added before the span's begin tag, so the handler sits on the span; OnClick
                    // text runs first, then the activation reference.
                    writer.AddAttribute(js.ClickEvent, item.OnClick + item.ActivateReference);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                {
                    // The title is formatted with the default maximum word length.
                    writer.Write(TextUtility.FormatText(item.Title, TextUtility.DefaultMaxWordLength));
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
