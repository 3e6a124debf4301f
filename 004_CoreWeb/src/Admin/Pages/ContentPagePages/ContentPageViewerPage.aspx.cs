/*
 * Shows a content page read-only through the generic viewer page, supplying the viewer control and
 * the module ID.
 */
namespace Core.Web.Admin.Pages.ContentPagePages
{
    using norteNia.BLL.Controls;
    using Core.DBO.Entity.Content;
    using Core.Web.Admin.Controls.Viewer;
    using Core.Web.Admin.PageElements;
    using Core.Web.Objects.Controls;

    public partial class ContentPageViewerPage : CoreViewerPage<ContentPage>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base viewer page its concrete control.
        /// </summary>
        protected override IViewerControl<ContentPage> Viewer
        {
            get
            {
                return this.ContentPageViewer;
            }
        } // Viewer


        /// <summary>
        /// Uses the same module as the content page editor and listing pages.
        /// </summary>
        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.ContentPageManagement;
            }
        } // ModuleID

        #endregion
    } // ContentPageViewerPage
} // Core.Web.Admin.Pages.ContentPagePages
