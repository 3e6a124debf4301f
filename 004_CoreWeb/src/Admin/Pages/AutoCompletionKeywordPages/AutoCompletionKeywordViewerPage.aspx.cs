/*
 * Shows an auto-completion keyword read-only through the generic viewer page. It supplies the
 * viewer control and the module ID.
 */
namespace Core.Web.Admin.Pages.AutoCompletionKeywordPages
{
    using norteNia.BLL.Controls;
    using Core.Web.Admin.Controls.Viewer;
    using Core.Web.Objects.Controls;
    using Core.Web.Objects.Web;

    public partial class AutoCompletionKeywordViewerPage : CoreViewerPage<DBO.Entity.AutoCompletionKeywords.AutoCompletionKeyword>
    {
        #region CoreViewerPage Implementation

        /// <summary>
        /// Gives the base viewer page its concrete control.
        /// </summary>
        protected override IViewerControl<DBO.Entity.AutoCompletionKeywords.AutoCompletionKeyword> Viewer
        {
            get
            {
                return this.AutoCompletionKeywordViewer;
            }
        } // Viewer

        #endregion

        #region IModulePage Members


        /// <summary>
        /// Uses the same module as the keyword editor and listing pages.
        /// </summary>
        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.AutocompleteKeywordsManagement;
            }
        }


        #endregion
    } // AutoCompletionKeywordViewerPage
} // Core.Web.Admin.Pages.AutoCompletionKeywordPages
