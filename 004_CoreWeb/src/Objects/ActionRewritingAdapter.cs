/*
 * Control adapter that renders its control through a RewriteFormHtmlTextWriter wrapped around the
 * real writer, so all of the control's output passes through that writer.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norteNia.Core.Config.Constants;

using Core.Web.Constants;

namespace Core.Web.Objects
{
    public class ActionRewritingAdapter : System.Web.UI.Adapters.ControlAdapter
    {
        protected override void Render(HtmlTextWriter writer)
        {
            RewriteFormHtmlTextWriter newWriter = new RewriteFormHtmlTextWriter(writer);
            base.Render(newWriter);
        }
    }
}
