using System.Web.UI;
using System.Web.UI.WebControls;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Web;

namespace Core.Web.Controls.Layout
{
    /// <summary>
    /// Represents html block with prodcucts information.
    /// </summary>
    public class MainBanner : WebControl
    {
        /// <summary>
        /// When overridden in a derived class, gets the HTML tag name of the <see cref="T:System.Web.UI.WebControls.WebControl"></see> that will be rendered on the client.
        /// </summary>
        /// <returns>One of the <see cref="T:System.Web.UI.HtmlTextWriterTag"></see> enumeration values. The default is <see cref="F:System.Web.UI.HtmlTextWriterTag.Span"></see>.</returns>
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                // Renders as a div instead of the WebControl default span, because the content
                // holds a block-level list.
                return HtmlTextWriterTag.Div;
            }
        }

        /// <summary>
        /// Renders the HTML opening tag of the control to the specified writer.
        /// </summary>
        /// <param name="writer">A <see cref="T:System.Web.UI.HtmlTextWriter"></see> that represents the output stream to render HTML content on the client.</param>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            // The "Banners" class is added after the base attributes, so it is written alongside
            // any attributes set on the control.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "Banners");
        }

        /// <summary>
        /// When overridden in a derived class, generates the content to be rendered on the client.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Web.UI.HtmlTextWriter"></see> that receives the rendered content.</param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // WriteBeginTag leaves each tag open, so its closing ">" is written after the tag's
            // attributes.
            writer.BeginRender();

            writer.WriteBeginTag("ul");
            writer.Write(HtmlTextWriter.TagRightChar);

            writer.WriteBeginTag("li");
            writer.Write(HtmlTextWriter.TagRightChar);

            writer.WriteBeginTag("a");
            writer.WriteAttribute("rel", "external");
            // rel="external" marks the banner link as pointing outside this site.
            writer.WriteAttribute("href", Config<UrlConstants>.Current.CoreFrameworksSiteUrl);
            writer.Write(HtmlTextWriter.TagRightChar);

            writer.WriteBeginTag("span");
            writer.WriteAttribute("class", "imgBox");
            writer.Write(HtmlTextWriter.TagRightChar);

            writer.WriteBeginTag("span");
            writer.WriteAttribute("class", "Image");
            writer.Write(HtmlTextWriter.TagRightChar);

            writer.WriteBeginTag("img");
            // The image path is built from the application root, so it resolves no matter which
            // page hosts the banner.
            writer.WriteAttribute("src", BaseApplication.ApplicationPath + "Files/pictures/Fillers.Footer.Banners-03.png");
            writer.Write(HtmlTextWriter.TagRightChar);
            writer.WriteEndTag("img");

            writer.WriteEndTag("span");
            writer.WriteEndTag("span");

            writer.WriteEndTag("a");

            writer.WriteEndTag("li");

            writer.WriteEndTag("ul");

            writer.EndRender();
        }
    }
}
