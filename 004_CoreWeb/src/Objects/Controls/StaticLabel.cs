using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using norteNia.Core.Commands;
using norteNia.Core.Constants;
using norteNia.Core.Config.Constants;
using norteNia.Controls;
using Core.DBO.Entity.Products;
using Core.Web.Constants;

namespace Core.Web.Objects.Controls
{
    public class StaticLabel : System.Web.UI.WebControls.Label
    {
        public StaticLabel()
        {
            this.CssClass = Config<CssConstants>.Current.AdminLabelClass;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            if (string.IsNullOrEmpty(this.Text))
            {
                this.CssClass = String.Format("{0} {1}", this.CssClass, Config<CssConstants>.Current.HideRowClass);
            } 
        }
    }
}
