/*
 * Admin form control for a module. It gives the description text area the editor's client script
 * manager. When saving, it forces Enabled to true for any module whose IsDisablingAvailable is
 * false.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Core.DBO.Entity.Security;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Editor
{
    public partial class ModuleEditor : Core.Web.Objects.Controls.BeanEditorControl<Module>
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.Description.ClientScriptManager = this.ClientScriptManager;
        }

        protected override void SetExtendedValues()
        {
            // The base call runs first, so the forced value below replaces whatever the form
            // produced for Enabled.
            base.SetExtendedValues();

            // Core modules may not be disabled
            if (this.Entity.IsDisablingAvailable == false)
            {
                this.Entity.Enabled = true;
            }
        }
    }
}
