/*
 * Admin listing page for advertisement sources on top of CoreListingPage. It keeps the base new
 * and delete buttons and the default listing breadcrumbs.
 */
using System;
using Core.DBO.Entity.Customers;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Controls;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.BLL.Web;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.AdvertisementSourcePages
{
    public class AdvertisementSourceListingPage : CoreListingPage<AdvertisementSource>
    {
        protected UpdatePanel AdvertisementSourceListingUpdatePanel;
        protected AdvertisementSourceListing AdvertisementSourceListing;

        protected override ICollectionEditorControl<AdvertisementSource> Listing
        {
            get { return AdvertisementSourceListing; }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Modules.AdvertisementSourceManagement;
            }
        }

        /// <summary>
        /// The row-selection checkbox column is shown only when PagePermissions is greater than
        /// Read, so it stays hidden at Read or any lower level.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Listing.ShowCheckBoxColumn = PagePermissions > PermissionTypes.Read;
        }        
    }
}
