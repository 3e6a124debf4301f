/*
 * Edits a Supplier through the SupplierEditor control under the supplier management module. During
 * init, the details tab title is replaced with the value from the supplier configuration.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Core.Web.Objects.Controls;
using Core.Web.Admin.Controls.Editor;
using Core.DBO.Entity;
using Core.Web.Objects.Actions;
using Core.DBO;
using Core.Web.Admin.Controls;
using Core.DBO.Static;
using norteNia.BLL.Controls;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Products;
using Core.DBO.Config.Products;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.SupplierPages
{
    public class SupplierEditorPage : CoreEditorPage<Supplier>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel SupplierEditorUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.TabMenu.SupplierTabItem DetailsTab;
        protected global::Core.Web.Admin.Controls.Editor.SupplierEditor SupplierEditor;

        protected override norteNia.BLL.Controls.IEditablePlaceHolder<Supplier> Editor
        {
            get { return SupplierEditor; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.SupplierManagement; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Set after base.OnInit, when DetailsTab has been created from markup. Changing the
            // config value renames the tab without touching the page.
            this.DetailsTab.Title = Config<SupplierConfig>.Current.DetailsTabTitle;
        }
    }
}
