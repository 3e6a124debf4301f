using System;
using norteNia.Core.Config.Constants;
using Core.DBO.Static;
using Core.DBO.Config.SiteOptions;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Controls;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.XMLSiteMapPages
{
	/// <summary>
	/// Lists sitemap page types. The base class processes the page through the Listing control, and
	/// the export tab holds its own control.
	/// </summary>
	public class XMLSiteMapListingPage : CoreListingPage<Core.DBO.Entity.SiteOptions.SiteMapPageType>
	{
		#region HtmlControls

		// Tab Controls
		protected norteNia.BLL.Ajax.UpdatePanel ProductListingUpdatePanel;
		protected norteNia.Controls.Tabs.TabContainer OrderReportsTabMenu;
		protected norteNia.Controls.Tabs.TabItem PageTypesTab;
		protected XMLSiteMapListing XMLSiteMapListing;
		protected norteNia.Controls.Tabs.TabItem ExportTab;
		protected Core.Web.Admin.Controls.XMLSiteMap.SiteMapExport SiteMapExport;

		#endregion
		

		/// <summary>
		/// Gets an <c>ICollectionEditorControl</c> to use for page processing.
		/// </summary>
		protected override norteNia.BLL.Controls.ICollectionEditorControl<Core.DBO.Entity.SiteOptions.SiteMapPageType> Listing
		{
			get { return XMLSiteMapListing; }
		}

		/// <summary>
		/// Gets the ID of the module this page belongs to.
		/// </summary>
		public override int ModuleID
		{
			get { return (int)Modules.XMLSitemapManagement; }
		}

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Load"/> event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Users with no more than read-only access get the listing without a checkbox column.
			Listing.ShowCheckBoxColumn = PagePermissions > PermissionTypes.Read;
			
			// Configurable
			PageTypesTab.Title = Config<SiteMapPageTypeConfig>.Current.PageTypesTabTitle;
			// Both tab titles are read from SiteMapPageTypeConfig on every load, including
			// postbacks, so changing the config renames the tabs.
			ExportTab.Title = Config<SiteMapPageTypeConfig>.Current.XmlExportTabTitle;
		}
	}
}
