/*
 * Edits an auto-completion keyword through the generic editor page, supplying the editor control
 * and the module ID. After the base initialisation, OnInit sets the titles of four tabs from the
 * keyword config: details, categories, content pages and products.
 */
namespace Core.Web.Admin.Pages.AutoCompletionKeywordPages
{
    using norteNia.BLL.Ajax;
    using norteNia.BLL.Controls;
    using norteNia.Core.Config.Constants;
    using Core.DBO.Config.AutoCompletionKeywords;
    using Core.Web.Admin.Controls.Editor;
    using Core.Web.Admin.Controls.TabMenu;
    using Core.Web.Objects.Controls;
    using System;

    public partial class AutoCompletionKeywordEditorPage : CoreEditorPage<DBO.Entity.AutoCompletionKeywords.AutoCompletionKeyword>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base editor page its concrete control.
        /// </summary>
        protected override IEditablePlaceHolder<DBO.Entity.AutoCompletionKeywords.AutoCompletionKeyword> Editor
        {
            get
            {
                return this.AutoCompletionKeywordEditor;
            }
        } // Editor


        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.AutocompleteKeywordsManagement;
            }
        } // ModuleID

        #endregion

        #region Overriden Methods

        /// <summary>
        /// The base initialisation runs first, then all four tab titles are read from
        /// AutoCompletionKeywordConfig on every request, postbacks included.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.DetailsTab.Title    = Config<AutoCompletionKeywordConfig>.Current.DetailsTabTitle;
            this.CategoriesTab.Title = Config<AutoCompletionKeywordConfig>.Current.CategoriesTabTitle;
            this.ContentPagesTab.Title = Config<AutoCompletionKeywordConfig>.Current.ContentPagesTabTitle;
            this.ProductsTab.Title = Config<AutoCompletionKeywordConfig>.Current.ProductsTabTitle;
        } // OnInit

        #endregion
    } // AutoCompletionKeywordEditorPage
} // Core.Web.Admin.Pages.AutoCompletionKeywordPages
