/*
 * Meta data settings page with four tabs (common, product, category and content page), each
 * holding its own settings control, under the MetaDataSettingsManagement module. OnInit only
 * titles the tabs from SettingsConfig after base initialisation.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Static;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.Pages.Settings;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.Controls.Tabs;
using norteNia.Core.Config.Constants;
using Core.Web.Admin.Controls.Settings;
using Core.Web.Constants;

namespace Core.Web.Admin.Pages.Settings
{
    /// <summary>
    /// Breadcrumbs and the module ID both point to MetaDataSettingsManagement.
    /// </summary>
    public class MetaDataSettings : BaseAdminPage, IBreadCrumbsSource
    {
        /// <summary>
        /// The update panel and tab container wrap the four tab and control pairs declared below.
        /// </summary>
        protected UpdatePanel EditorUpdatePanel;
        protected TabContainer SettingsTabMenu;
        protected TabItem CommonMetaDataSettingsTab;
        protected Core.Web.Admin.Controls.Settings.CommonMetaDataSettings CommonMetaDataSettings;
        protected TabItem ProductMetaDataSettingsTab;
        protected Core.Web.Admin.Controls.Settings.ProductMetaDataSettings ProductMetaDataSettingsEditor;
        protected TabItem CategoryMetaDataSettingsTab;
        protected Core.Web.Admin.Controls.Settings.CategoryMetaDataSettings CategoryMetaDataSettingsEditor;
        protected TabItem ContentPageMetaDataSettingsTab;
        protected Core.Web.Admin.Controls.Settings.ContentPageMetaDataSettings ContentPageMetaDataSettingsEditor;

        public override int ModuleID
        {
            get { return (int)Modules.MetaDataSettingsManagement; }
        }

        public List<BreadCrumbsItem> Path
        {
            get
            {
                // A fresh breadcrumb list for the module is built on each read of Path.
                return BreadCrumbsBuilder.BuildBreadCrumbs(Modules.MetaDataSettingsManagement); ;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Runs on every request, including postbacks, so the captions always follow the
            // current SettingsConfig values.
            base.OnInit(e);
            CommonMetaDataSettingsTab.Title = Config<SettingsConfig>.Current.CommonMetaDataTabTitle;
            ProductMetaDataSettingsTab.Title = Config<SettingsConfig>.Current.ProductMetaDataTabTitle;
            CategoryMetaDataSettingsTab.Title = Config<SettingsConfig>.Current.CategoryMetaDataTabTitle;
            ContentPageMetaDataSettingsTab.Title = Config<SettingsConfig>.Current.ContentPageMetaDataTabTitle;
        }
    }
}
