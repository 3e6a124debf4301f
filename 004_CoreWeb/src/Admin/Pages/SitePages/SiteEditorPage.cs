/*
 * Admin editor page for Site entities under the SiteManagement module. It only hands the
 * SiteEditor control to the base editor page as its editable placeholder.
 */
using Core.Web.Objects.Controls;
using Core.DBO.Entity.Products;
using Core.Web.Admin.Controls.Editor;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Products;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using Core.Web.Objects.Utility;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Controls.Tabs;
using Core.DBO.Entity.SiteOptions;
using Core.Web.Objects.Web;


namespace Core.Web.Admin.Pages.SitePages
{
    public class SiteEditorPage : CoreEditorPage<Core.DBO.Entity.SiteOptions.Site>
    {
		protected UpdatePanel ProductEditorUpdatePanel;
		protected HelpButton HelpButton;
		protected ProductTabItem DetailsTab;
		protected SiteEditor SiteEditor;

		/// <summary>
		/// The base editor page edits Site entities through this SiteEditor control.
		/// </summary>
		protected override IEditablePlaceHolder<Core.DBO.Entity.SiteOptions.Site> Editor
		{
			get { return SiteEditor; }
		}

		public override int ModuleID
		{
			get { return (int)DBO.Static.Modules.SiteManagement; }
		}
    }
}
