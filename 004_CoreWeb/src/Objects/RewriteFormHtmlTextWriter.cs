/*
 * Rewrites the action attribute of rendered forms so the form posts to the URL the visitor
 * requested, or to an error page when the response is a 404. A marker in HttpContext.Items records
 * that the action has been rewritten in the current request. Only the first action attribute
 * written during a request is replaced; later ones pass through unchanged.
 */
using System;
using System.IO;
using System.Web;

using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;

using Core.Web.Objects.Utility;
using Core.Web.Constants;

namespace Core.Web.Objects
{
    public class RewriteFormHtmlTextWriter : System.Web.UI.HtmlTextWriter
    {
        /// <summary>
        /// Marker key in HttpContext.Items. Its presence means an action attribute has already been
        /// rewritten in this request.
        /// </summary>
        private const string actionRewrittenKey = "ActionRewrittenKey";
        private const string actionTag = "action";

        /// <summary>
        /// Initializes a new instance of the <see cref="RewriteFormHtmlTextWriter"/> class.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public RewriteFormHtmlTextWriter(TextWriter writer) : base(writer)
        {
            this.InnerWriter = writer;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RewriteFormHtmlTextWriter"/> class.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public RewriteFormHtmlTextWriter(System.Web.UI.HtmlTextWriter writer) : base(writer)
        {
            // Output goes straight to the wrapped writer's own inner writer rather than through
            // the wrapper.
            this.InnerWriter = writer.InnerWriter;
        }

        public override void  WriteAttribute(string name, string value, bool fEncode)
        {
            if (name == actionTag)
            {
                HttpContext context = HttpContext.Current;

                // The status code is read at the moment the attribute is written, so it must
                // already be 404 by then for the error URL to be chosen.
                if (!context.Items.Contains(actionRewrittenKey))
                    if (context.Response.StatusCode == 404)
                        value = GetPageNotFoundUrl();
                    else
                        value = ApplicationInstance.Instance.FullRawUrl;
                
                context.Items[actionRewrittenKey] = true;
            }
             
            base.WriteAttribute(name, value, fEncode);
        }

        /// <summary>
        /// Gets the page not found URL.
        /// </summary>
        /// <returns></returns>
        private static String GetPageNotFoundUrl()
        {
            string url;
            // The request URL is lowercased but AdminArea is not, so the configured value must be
            // lowercase to match. A match picks the admin error page.
            if (HttpContext.Current.Request.Url.ToString().ToLower().IndexOf(Config<UrlConstants>.Current.AdminArea) != -1)
                url = UrlBuilder.AdminErrorUrl;
            else
                url = UrlBuilder.ErrorUrl;
            return url;
        }
    }
}
