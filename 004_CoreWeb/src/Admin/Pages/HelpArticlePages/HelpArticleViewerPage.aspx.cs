/*
 * Help article viewer page that supplies its HelpArticleViewer control and module number to the
 * base viewer page. It also adds one extra toolbar button for editing the article's modules.
 */
using Core.DBO.Entity.Helps;
using Core.Web.Admin.Controls.Viewer;
using Core.Web.Objects.Actions.Other;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Pages.HelpArticlePages
{
    public partial class HelpArticleViewerPage : Core.Web.Objects.Controls.CoreViewerPage<Core.DBO.Entity.Helps.HelpArticle>
    {
        #region Properties

        protected override IViewerControl<HelpArticle> Viewer
        {
            get { return this.HelpArticleViewer; }
        }


        public override int ModuleID
        {
            get { return (int)Core.DBO.Static.Modules.HelpArticleManagement; }
        }

        #endregion

        #region Event handlers
        #region Base methods

        protected override void AddActionButtons()
        {
            base.AddActionButtons();

            // The action receives the page itself, and its button is placed on the vertical
            // toolbar after all base buttons.
            var editHelpArticleModulesAction = new EditHelpArticleModulesAction(this);
            var editHelpArticleModulesActionButton = new ActionButton(editHelpArticleModulesAction);
            this.VerticalToolbar.AddButton(editHelpArticleModulesActionButton);
        }
        #endregion
        #endregion
    }

}
