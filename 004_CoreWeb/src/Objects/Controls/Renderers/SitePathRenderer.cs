/*
 * Renders a breadcrumb trail as a div of spans, one per node in list order, followed by an empty
 * div with the configured clear class. Each node gets a bullet image and its name. Nodes with a
 * URL are linked and use the triangle bullet. Nodes without a URL stay plain text and use the
 * location bullet.
 */
namespace Core.Web.Objects.Controls.Renderers
{
    using System.Collections.Generic;

    using System.Web.UI;

    using norteNia.BLL.Web;
    using norteNia.Controls.Renderers;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Model;
    using norteNia.Core.Utilities;

    using Core.Web.Constants;

    public class SitePathRenderer : AbstractControlRenderer, ISitePathRenderer
    {
        /// <summary>
        /// Starts empty, so a renderer whose list is never filled writes just the two divs.
        /// </summary>
        private List<SitePathItem> nodes = new List<SitePathItem>();
        public List<SitePathItem> Nodes
        {
            get { return nodes; }
            set { nodes = value; }
        }

        public override void RenderControl(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "place-viewer");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            for (int i = 0; i < Nodes.Count; i++)
            {
                SitePathItem item = Nodes[i];
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                if(string.IsNullOrEmpty(item.Url))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, 
                        BaseApplication.ApplicationPath + Config<Images>.Current.SitePathBulletLocationImageUri);
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Src,
                        BaseApplication.ApplicationPath + Config<Images>.Current.SitePathBulletTriangleImageUri);
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
                }

                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();

                // The anchor is opened only when the URL is set, and the matching check below
                // closes it, so the two checks must stay identical or the tags will not balance.
                if (!string.IsNullOrEmpty(item.Url))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, item.Url);
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                }
                // The tooltip shows the name after FormatText with 20; the visible text
                // additionally goes through ShrinkText with 30.
                writer.AddAttribute(HtmlTextWriterAttribute.Title, TextUtility.FormatText(item.Name, 20));
                writer.RenderBeginTag(HtmlTextWriterTag.Acronym);
                writer.Write(TextUtility.ShrinkText(TextUtility.FormatText(item.Name, 20), 30));
                writer.RenderEndTag();
                if (!string.IsNullOrEmpty(item.Url))
                {
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.SitePathClearClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
        }
    }
}
