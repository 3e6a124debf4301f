/*
 * Lists countries through the generic listing page. On load it shows selection checkboxes only
 * when the user's permission is above read.
 */
namespace Core.Web.Admin.Pages.CountryPages
{
    using norteNia.BLL.Controls;
    using Core.Web.Admin.Controls.Listing;
    using Core.Web.Objects.Controls;
    using System;
    using norteNia.Core.Security;

    public partial class CountryListingPage : CoreListingPage<DBO.Entity.Regions.Country>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base listing page its concrete control.
        /// </summary>
        protected override ICollectionEditorControl<DBO.Entity.Regions.Country> Listing
        {
            get
            {
                return this.CountryListing;
            }
        } // Listing


        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.CountryManagement;
            }
        } // ModuleID

        #endregion

        #region Overriden Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Users with only Read access get no checkbox column.
            this.Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
        } // OnLoad

        #endregion
    } // CountryListingPage
} // Core.Web.Admin.Pages.CountryPages
