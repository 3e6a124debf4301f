/*
 * Hides itself during every Load, so it renders nothing unless Visible is set back to true later
 * in the page lifecycle.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.Controls;
using norteNia.Core.Config;

using Core.Web.Objects.Controls;
using Core.DBO.Entity.Helps;
using norteNia.DAL.BusinessObjects;
using norteNia.Core;

namespace Core.Web.Admin.PageElements
{
    public class HelpButton : BaseControl
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Visible = false;
        }
    }
}
