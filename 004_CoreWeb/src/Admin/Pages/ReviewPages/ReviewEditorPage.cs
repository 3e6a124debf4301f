/*
 * Admin editor, listing and viewer pages for customer reviews, all reporting the
 * CustomerReviewManagement module. Each class hands its base page the matching review control. The
 * editor also titles its details tab from ReviewConfig, and the listing limits selection
 * checkboxes by permission.
 */
using Core.Web.Objects.Controls;
using Core.DBO.Entity.Customers;
using Core.Web.Admin.Controls.Editor;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Customers;
using Core.Web.Admin.Controls.TabMenu;
using norteNia.BLL.Controls;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Utility;
using norteNia.BLL.Ajax;
using norteNia.BLL.Web;
using norteNia.Controls.Tabs;
using System;
using Core.Web.Objects.Actions;
using norteNia.BLL.Web.UrlBuilding;
using Core.Web.Objects.Web;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.ReviewPages
{
	public class ReviewEditorPage : CoreEditorPage<Review>
	{
		protected UpdatePanel ReviewEditorUpdatePanel;
		protected HelpButton HelpButton;
		protected ReviewTabItem DetailsTab;
		protected ReviewEditor ReviewEditor;

		protected override void OnInit(EventArgs e)
		{
			// The caption is assigned only after base initialisation has run.
			base.OnInit(e);
			DetailsTab.Title = Config<ReviewConfig>.Current.DetailsTabTitle;
		}

		protected override IEditablePlaceHolder<Review> Editor
		{
			get { return ReviewEditor; }
		}

		public override int ModuleID
		{
			get { return (int)DBO.Static.Modules.CustomerReviewManagement; }
		}
	}

	public class ReviewListingPage : CoreListingPage<Review> 
	{
		protected UpdatePanel ReviewListingUpdatePanel;
		protected ReviewListing ReviewListing;

		protected override ICollectionEditorControl<Review> Listing
		{
			get { return ReviewListing; }
		}

		public override int ModuleID
		{
			get { return (int)DBO.Static.Modules.CustomerReviewManagement; }
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Checkboxes appear only when the page permission's numeric value is above Read. A
            // user whose permission equals Read gets none, because higher enum numbers are treated
            // as wider access.
            Listing.ShowCheckBoxColumn = (int)PagePermissions > (int)PermissionTypes.Read;
        }
    }

    public class ReviewViewerPage : CoreViewerPage<Review>
    {
        protected UpdatePanel ReviewViewerUpdatePanel;
        protected ReviewViewer ReviewViewer;
        protected HelpButton HelpButton;

        /// <summary>
        /// Supplies the ReviewViewer control to the generic viewer base page.
        /// </summary>
        protected override IViewerControl<Review> Viewer
        {
            get { return ReviewViewer; }
        }

        public override int ModuleID
        {
            get { return (int)DBO.Static.Modules.CustomerReviewManagement; }
        }
    }
}
