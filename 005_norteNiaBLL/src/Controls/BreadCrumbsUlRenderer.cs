/*
 * Writes a breadcrumb path as an HTML list: a ul with the configured class and one li per path
 * entry. Every entry except the last becomes a link, with the active class on its li when that
 * class is configured. The last entry is written as plain text. Titles pass through
 * TextUtility.FormatText before they are written.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using norteNia.Controls.Renderers;
using System.IO;
using norteNia.Core.Utilities;
using norteNia.Core.Config.Constants;

namespace norteNia.BLL.Controls
{
    public class BreadCrumbsUlRenderer : AbstractControlRenderer, IBreadCrumbsRenderer
    {
        private IBreadCrumbsSource source;
        public IBreadCrumbsSource Source
        {
            get { return source; }
            set { source = value; }
        }

        public override void RenderControl(HtmlTextWriter writer)
        {
            // With no source, no path, or a path of zero or one entries, nothing is rendered.
            // Example: three entries give two linked items followed by one plain item.
            if (source == null || source.Path == null || source.Path.Count <= 1)
                return;

            if (!string.IsNullOrEmpty(Config<BreadCrumbsConfig>.Current.BreadCrumbsUlClass))
                writer.AddAttribute("class", Config<BreadCrumbsConfig>.Current.BreadCrumbsUlClass);
            writer.RenderBeginTag("ul");
            int index = 0;
            foreach (BreadCrumbsItem item in source.Path)
            {
                if (index != source.Path.Count - 1)
                {
                    // AddAttribute applies to the next RenderBeginTag, so the class lands on the
                    // li, not on the a.
                    if (!string.IsNullOrEmpty(Config<BreadCrumbsConfig>.Current.BreadCrumbsActiveClass))
                        writer.AddAttribute("class", Config<BreadCrumbsConfig>.Current.BreadCrumbsActiveClass);
                    writer.RenderBeginTag("li");
                    writer.AddAttribute("href", item.Url);
                    writer.RenderBeginTag("a");                    
                    writer.Write(TextUtility.FormatText(item.Title));
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
                else
                {
                    writer.RenderBeginTag("li");
                    writer.Write(TextUtility.FormatText(item.Title));
                    writer.RenderEndTag();
                }
                index++;
            }

            writer.RenderEndTag();
        }
    }
}
