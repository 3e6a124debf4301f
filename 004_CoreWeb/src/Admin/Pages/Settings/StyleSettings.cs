/*
 * Style settings page with a single tab holding the style settings control, under the
 * StyleSettingManagement module. OnInit titles that tab from SettingsConfig after base
 * initialisation, and Path builds the module's breadcrumbs.
 */
using System.Collections.Generic;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.Controls.Tabs;
using Core.Web.Admin.Controls.Settings;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using Core.DBO.Static;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.Settings
{
    public class StyleSettings : BaseAdminPage, IBreadCrumbsSource
    {
        protected UpdatePanel EditorUpdatePanel;
        protected TabContainer SettingsTabMenu;
        protected TabItem StyleSettingsTab;
        /// <summary>
        /// Fully qualified because the page class is also called StyleSettings.
        /// </summary>
        protected Core.Web.Admin.Controls.Settings.StyleSettings StyleSettingsControl;

        public override int ModuleID
        {
            get { return (int)Modules.StyleSettingManagement; }
        }

        public List<BreadCrumbsItem> Path
        {
            get { return BreadCrumbsBuilder.BuildBreadCrumbs(Modules.StyleSettingManagement); }
        }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            // The caption is read from SettingsConfig on every request, once base initialisation
            // has run.
            StyleSettingsTab.Title = Config<SettingsConfig>.Current.StyleSettingsTabTitle;
        }
    }
}
