/*
 * Help article editor page with a details tab and a modules tab, both titled at init from the help
 * article configuration. OnInit also subscribes to the editor's EntitySaved event. After a save,
 * if the modules tab is active but should be disabled, the page returns to the first tab and
 * rebinds the editor. Before each render, the modules tab is disabled under the same rule,
 * computed by ShouldDisableModulesTab. Activating the modules tab reloads its modules control.
 */
using System;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.DBO.Entity.Helps;
using Core.DBO.Static;
using Core.DBO.Config.Helps;
using norteNia.Controls.Tabs;
using norteNia.Core.EventArguments;
using norteNia.DAL.Commands;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Pages.HelpArticlePages
{
    public partial class HelpArticleEditorPage : Core.Web.Objects.Controls.CoreEditorPage<Core.DBO.Entity.Helps.HelpArticle>
    {
        #region Properties

        protected override IEditablePlaceHolder<Core.DBO.Entity.Helps.HelpArticle> Editor
        {
            get { return this.HelpArticleEditor; }
        }


        public override int ModuleID
        {
            get { return (int)Modules.HelpArticleManagement; }
        }

        #endregion

        #region Event handlers

        public void ModuleTabActivateHandler(object sender, EventArgs<ITabItem> e)
        {
            this.HelpArticleModulesControl.Refresh();
        }

        protected void HelpArticleEditor_EntitySaveComplete(object sender, EventArgs<HelpArticle> e)
        {
            this.CheckModulesTab();
        }

        #endregion

        #region Event raisers

        #region Base methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The handler is subscribed on every init because event subscriptions are not kept
            // between ASP.NET requests.
            HelpArticleEditor.EntitySaved += HelpArticleEditor_EntitySaveComplete;

            this.DetailsTab.Title = Config<HelpArticleConfig>.Current.DetailsTabTitle;
            this.ModulesTab.Title = Config<HelpArticleConfig>.Current.ModulesTabTitle;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            if (this.ShouldDisableModulesTab())
            {
                this.ModulesTab.Enabled = false;
            }
        }

        #endregion

        #endregion

        #region Methods

        private void CheckModulesTab()
        {
            // Reacts only when the tab is both active and disabled-worthy. Otherwise the current
            // tab stays selected after a save.
            if (this.ShouldDisableModulesTab() && this.ModulesTab.Active)
            {
                this.TabContainer.ActiveItemIndex = 0;
                this.HelpArticleEditor.ForceDataBind();
            }
        }

        private bool ShouldDisableModulesTab()
        {
            // Because && binds tighter than ||, this reads as: no item, or no article type, or
            // (edit page and type DoYouKnow). For example, an item of type DoYouKnow on a non-edit
            // page gives false, so the tab stays enabled.
            var shouldDisableModulesTab = (this.CurrentItem == null) ||
                                          (this.CurrentItem.HelpArticleType == null) ||
                                          (UrlContext.PageType == norteNia.BLL.Web.UrlBuilding.PageType.Edit) &&
                                          (this.CurrentItem.HelpArticleType.HelpArticleTypeID == (int)HelpArticleTypes.DoYouKnow);
            return shouldDisableModulesTab;
        }

        #endregion
    }
}
