using Core.Web.Objects.Controls;
using Core.DBO.Entity.Products;
using Core.Web.Admin.Controls.Editor;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Products;
using Core.DBO.Entity.Products.Filter;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using Core.DBO.Entity.Locales;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Configuration.Tabs;
using Core.Web.Admin.Controls.Configuration.Viewer;
using Core.Web.Admin.Controls.Search;
using Core.Web.Objects.Controls.Validation;
using Core.Web.Objects.Utility;
using norteNia.BLL.Controls.Configuration.Controls.Viewer;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Controls.Tabs;
using norteNia.Core.Factories;
using Core.DBO.Entity.SiteOptions;
using Core.Web.Objects.Config.Entities.Products;
using Core.Web.Objects.EntityUrls.Config;
using Core.Web.Objects.Web;


namespace Core.Web.Admin.Pages.SitePages
{
    /// <summary>
    /// Editor page for a site; the field names and tab type are the product ones, but the editor
    /// binds Site.
    /// </summary>
    public class SiteEditorPage : CoreEditorPage<Site>
    {
		protected UpdatePanel ProductEditorUpdatePanel;
		protected HelpButton HelpButton;
		protected ProductTabItem DetailsTab;
		protected SiteEditor SiteEditor;

		protected override IEditablePlaceHolder<Site> Editor
		{
			get { return SiteEditor; }
		}

		/// <summary>
		/// Permissions and menu use the Sites module.
		/// </summary>
		public override int ModuleID
		{
			get { return (int)DBO.Static.Modules.Sites; }
		}
    }
}
