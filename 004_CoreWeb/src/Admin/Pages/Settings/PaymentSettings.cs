/*
 * Payment settings page that declares one tab and one settings control per payment provider and
 * ties them to the PaymentSettingsManagement module. Its behaviour is limited to the module ID and
 * breadcrumbs.
 */
using System.Collections.Generic;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Settings;
using Core.Web.Admin.Controls.Settings.Payment;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.Controls.Tabs;

namespace Core.Web.Admin.Pages.Settings
{
	public class PaymentSettings : BaseAdminPage, IBreadCrumbsSource
	{
		/// <summary>
		/// Each TabItem field is paired with the provider settings control that follows it.
		/// </summary>
		protected UpdatePanel EditorUpdatePanel;
		protected TabContainer SettingsTabMenu;
		protected TabItem PayPalTab;
		protected PayPalSettings PayPal;
		protected TabItem WorldPayTab;
		protected WorldPaySettings WorldPay;
		protected TabItem GcheckoutTab;
		protected GcheckoutSettings Gcheckout;
		protected TabItem ProtXTab;
		protected ProtXSettings ProtX;
		protected TabItem ChronoPayTab;
		protected ChronoPaySettings ChronoPay;

		public override int ModuleID
		{
			get { return (int)Modules.PaymentSettingsManagement; }
		}

		public List<BreadCrumbsItem> Path
		{
			// Builds the module's breadcrumb list anew on each read.
			get { return BreadCrumbsBuilder.BuildBreadCrumbs(Modules.PaymentSettingsManagement); }
		}
	}
}
