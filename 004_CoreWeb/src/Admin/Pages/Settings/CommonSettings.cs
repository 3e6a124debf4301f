/*
 * Common settings page that groups several settings editors, each in its own tab, under the
 * CommonSettingManagement module. OnInit titles every tab from SettingsConfig and subscribes to
 * the mode tab's activation, which forces the GeneralSettings editor to data-bind. The other tabs
 * get no activation handling on this page.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Settings;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.Controls.Tabs;
using norteNia.Core.Config.Constants;
using norteNia.Core.EventArguments;
using Core.Web.Constants;
using System.Web.UI.WebControls;

namespace Core.Web.Admin.Pages.Settings
{
	public class CommonSettings : BaseAdminPage, IBreadCrumbsSource
	{
		/// <summary>
		/// Each TabItem field is followed by the settings control shown on it.
		/// </summary>
		protected UpdatePanel EditorUpdatePanel;
		protected TabContainer SettingsTabMenu;
		protected TabItem SmtpSettingsTab;
		protected Core.Web.Admin.Controls.Settings.SmtpSettings SmtpSettings;
		protected TabItem EmailsSettingsTab;
		protected Core.Web.Admin.Controls.Settings.EmailsSettings EmailsSettingsEditor;
		protected TabItem DomainSettingsTab;
		protected Core.Web.Admin.Controls.Settings.DomainSettings DomainSettingsEditor;
		protected TabItem AnalyticsSettingsTab;
		protected Core.Web.Admin.Controls.Settings.AnalyticsSettings AnalyticsSettingsEditor;
		protected TabItem ImagesSettingsTab;
		protected Core.Web.Admin.Controls.Settings.ImagesSettings ImagesSettingsEditor;
		protected TabItem PhonesSettingsTab;
		protected Core.Web.Admin.Controls.Settings.PhonesSettings PhonesSettingsEditor;
		protected TabItem ModeSettingsTab;
		protected Core.Web.Admin.Controls.Settings.GeneralSettings GeneralSettings;

		public override int ModuleID
		{
			get { return (int)Modules.CommonSettingManagement; }
		}

		public List<BreadCrumbsItem> Path
		{
			get
			{
				// A new breadcrumb list is built on every read of Path rather than cached.
				return BreadCrumbsBuilder.BuildBreadCrumbs(Modules.CommonSettingManagement); ;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// This is the only tab whose activation the page reacts to, and it is subscribed after
			// base initialisation.
			ModeSettingsTab.Activate += ModeSettingsTab_OnActivate;
			// All seven captions are read from SettingsConfig on every request, postbacks
			// included.
			SmtpSettingsTab.Title = Config<SettingsConfig>.Current.SmtpSettingsTabTitle;
			EmailsSettingsTab.Title = Config<SettingsConfig>.Current.EmailSettingsTabTitle;
			DomainSettingsTab.Title = Config<SettingsConfig>.Current.DomainSettingsTabTitle;
			AnalyticsSettingsTab.Title = Config<SettingsConfig>.Current.AnalyticsSettingsTabTitle;
			ImagesSettingsTab.Title = Config<SettingsConfig>.Current.ImagesSettingsTabTitle;
			PhonesSettingsTab.Title = Config<SettingsConfig>.Current.PhonesSettingsTabTitle;
			ModeSettingsTab.Title = Config<SettingsConfig>.Current.ModeSettingsTabTitle;
		}

		/// <summary>
		/// Forces GeneralSettings to data-bind every time the mode tab is activated.
		/// </summary>
		private void ModeSettingsTab_OnActivate(object sender, EventArgs<ITabItem> e)
		{
			GeneralSettings.ForceDataBind();
		}
	}
}
