/*
 * Shows a country read-only through the generic viewer page, supplying the viewer control and the
 * module ID.
 */
namespace Core.Web.Admin.Pages.CountryPages
{
    using norteNia.BLL.Controls;
    using Core.DBO.Entity.Regions;
    using Core.Web.Admin.Controls.Viewer;
    using Core.Web.Admin.PageElements;
    using Core.Web.Objects.Controls;

    public partial class CountryViewerPage : CoreViewerPage<Country>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base viewer page its concrete control.
        /// </summary>
        protected override IViewerControl<Country> Viewer
        {
            get
            {
                return this.CountryViewer;
            }
        } // Viewer

        #endregion

        #region IModulePage Members


        /// <summary>
        /// Uses the same module as the country editor and listing pages.
        /// </summary>
        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.CountryManagement;
            }
        }


        #endregion
    } // CountryViewerPage
} // Core.Web.Admin.Pages.CountryPages
