/*
 * Editor for Site entities that adds nothing of its own. Loading, saving, cancelling and the
 * post-save redirect all come from BeanEditorControl.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Core.DBO.Entity.SiteOptions;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Editor
{
    public class SiteEditor : BeanEditorControl<Core.DBO.Entity.SiteOptions.Site>
    {
    }
}
