using System;
using norteNia.Core.Config.Constants;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Controls;

using norteNia.BLL.Actions;
using Core.Web.Objects.Actions;

namespace Core.Web.Admin.Pages.XMLSiteMapPages
{
	/// <summary>
	/// Shows a single sitemap page type. The base class does the work through the Viewer control,
	/// and this class only adds the editor button.
	/// </summary>
	public class XMLSiteMapViewerPage : CoreViewerPage<Core.DBO.Entity.SiteOptions.SiteMapPageType>
	{
		#region HtmlControls

		// Core Controls
		protected norteNia.BLL.Ajax.UpdatePanel ProductViewerUpdatePanel;
		protected HelpButton HelpButton;
		protected XMLSiteMapViewer XMLSiteMapViewer;
		
		#endregion
		
		/// <summary>
		/// Gets an <c>IViewerControl</c> to use for page processing.
		/// </summary>
		protected override norteNia.BLL.Controls.IViewerControl<Core.DBO.Entity.SiteOptions.SiteMapPageType> Viewer
		{
			get { return XMLSiteMapViewer; }
		}

		/// <summary>
		/// Gets the ID of the module this page belongs to.
		/// </summary>
		public override int ModuleID
		{
			// Uses the same module ID as the listing page, so both pages belong to the XMLSiteMap
			// module.
			get { return (int)Modules.XMLSitemapManagement; }
		}


		/// <summary>
		/// Adds Action buttons to this page.
		/// </summary>
		/// <exception cref="InvalidOperationException">If this method is called more than once <para/>
		/// or <para/>
		/// If any actions have already been added</exception>
		protected override void AddActionButtons()
		{
			// The action gets this page as its context. It is the only button added to the
			// vertical toolbar.
			GoToEditorPageAction goToEditorAction = new GoToEditorPageAction(this);
			ActionButton goToEditorButton = new ActionButton(goToEditorAction);
			this.VerticalToolbar.AddButton(goToEditorButton);
		}
		
	}
}
