/*
 * Admin form control for a help article. It fills the article type dropdown from HelpArticleType
 * entities and gives the content text area the editor's client script manager.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Core.DBO.Entity.Helps;
using norteNia.DAL.BusinessObjects;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Editor
{
    public partial class HelpArticleEditor : Core.Web.Objects.Controls.BeanEditorControl<HelpArticle>
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.HelpArticleType.Factory = Factory<HelpArticleType>.Current;
            this.ContentText.ClientScriptManager = this.ClientScriptManager;
        }
    }
}
