/*
 * Shows a county read-only through the generic viewer page, supplying the viewer control and the
 * module ID.
 */
namespace Core.Web.Admin.Pages.CountyPages
{
    using norteNia.BLL.Controls;
    using Core.DBO.Entity.Regions;
    using Core.Web.Admin.Controls.Viewer;
    using Core.Web.Admin.PageElements;
    using Core.Web.Objects.Controls;

    public partial class CountyViewerPage : CoreViewerPage<County>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base viewer page its concrete control.
        /// </summary>
        protected override IViewerControl<County> Viewer
        {
            get
            {
                return this.CountyViewer;
            }
        } // Viewer

        #endregion

        #region IModulePage Members


        /// <summary>
        /// Uses the same module as the county editor and listing pages.
        /// </summary>
        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.CountyManagement;
            }
        }


        #endregion
    } // CountyViewerPage
} // Core.Web.Admin.Pages.CountyPages
