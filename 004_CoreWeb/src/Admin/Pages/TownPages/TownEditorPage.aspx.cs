/*
 * Edits a Town through the TownEditor control under the town management module. During init, the
 * details tab title is taken from the town configuration.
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
using Core.DBO.Entity.Regions;
using Core.DBO.Config.Regions;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.TownPages
{
    public class TownEditorPage : CoreEditorPage<Town>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel TownEditorUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.TabMenu.TownTabItem DetailsTab;
        protected global::Core.Web.Admin.Controls.Editor.TownEditor TownEditor;

        protected override norteNia.BLL.Controls.IEditablePlaceHolder<Town> Editor
        {
            get { return TownEditor; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.TownManagement; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Runs after base.OnInit so DetailsTab exists. The title comes from TownConfig on each
            // request rather than from the markup.
            this.DetailsTab.Title = Config<TownConfig>.Current.DetailsTabTitle;
        }

    }
}
