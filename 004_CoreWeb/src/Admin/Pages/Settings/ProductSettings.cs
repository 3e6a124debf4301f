/*
 * Product settings page with a single tab holding the product settings control, under the
 * ProductSettingManagement module. OnInit titles that tab from SettingsConfig after base
 * initialisation, and Path builds the module's breadcrumbs.
 */
using System.Collections.Generic;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Settings;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.Controls.Tabs;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using System.Web.UI.WebControls;

namespace Core.Web.Admin.Pages.Settings
{
	public class ProductSettings : BaseAdminPage, IBreadCrumbsSource
	{
		protected UpdatePanel EditorUpdatePanel;
		protected TabContainer SettingsTabMenu;
		protected TabItem ProductSettingsTab;
		/// <summary>
		/// Fully qualified because the page class shares the name ProductSettings with this
		/// control.
		/// </summary>
		protected Core.Web.Admin.Controls.Settings.ProductSettings ProductSettingsEditor;

		public override int ModuleID
		{
			get { return (int)Modules.ProductSettingManagement; }
		}

		public List<BreadCrumbsItem> Path
		{
			get { return BreadCrumbsBuilder.BuildBreadCrumbs(Modules.ProductSettingManagement); }
		}

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            // Runs on every request, so the caption follows SettingsConfig.
            ProductSettingsTab.Title = Config<SettingsConfig>.Current.ProductSettingsTabTitle;
        }

	}
}
