/*
 * Admin form control for a manufacturer. When the entity is new, it registers a startup script
 * built from a configured template, which links the title box and the URL box by their client IDs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Products;
using Core.Web.Objects;
using Core.Web.Objects.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.Web.Objects.Utility.JSHelpers;

namespace Core.Web.Admin.Controls.Editor
{
    public partial class ManufacturerEditor : Core.Web.Objects.Controls.BeanEditorControl<Manufacturer>
    {
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // The script is registered only for a new entity. Editing an existing manufacturer
            // gets no script.
            if (this.Entity != null && this.Entity.IsNew)
            {
                // The template's first placeholder receives the title's ID selector and the second
                // the URL field's, in that order.
                this.ClientScriptManager.RegisterStartUpScript(
                    Config<JSConstants>.Current.UrlAutoCompleteScript,
                    String.Format(Config<JSConstants>.Current.UrlAutoCompleteScriptTemplate,
                    JSHelper.IdSelector(this.Title.ClientID),
                    JSHelper.IdSelector(this.UrlField.ClientID)));
            }
        }
    }
}
