/*
 * Edits a category through the generic editor page. For a category that is already saved, it adds
 * a new-subcategory button to the vertical toolbar after the base buttons. OnInit sets the details
 * and related-products tab titles from the category config.
 */
namespace Core.Web.Admin.Pages.CategoryPages
{
    using Core.DBO.Entity.Categories;
    using Core.Web.Admin.Controls;
    using Core.Web.Admin.Controls.Editor;
    using Core.Web.Admin.Controls.TabMenu;
    using Core.Web.Objects.Actions;
    using Core.Web.Objects.Actions.Categories;
    using Core.Web.Objects.Controls;
    using System;
    using norteNia.BLL.Controls;
    using norteNia.BLL.Security;
    using norteNia.Core.Config.Constants;
    using Core.DBO.Config.Categories;

    public partial class CategoryEditorPage : CoreEditorPage<Category>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base editor page its concrete control.
        /// </summary>
        protected override IEditablePlaceHolder<Category> Editor
        {
            get
            {
                return this.CategoryEditor;
            }
        } // Editor


        /// <summary>
        /// Uses the same module as the category listing, viewer and reorder pages.
        /// </summary>
        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.CategoryManagement;
            }
        } // ModuleID

        #endregion

        #region Overriden Methods

        /// <summary>
        /// The base buttons are added first.
        /// </summary>
        protected override void AddActionButtons()
        {
            base.AddActionButtons();

            // if the category is not null and is not new...
            if ((this.Editor.Entity != null) && (!this.Editor.Entity.IsNew))
            {
                ActionButton newSubcategoryButton = new ActionButton(new NewSubcategoryAction(this));
                this.VerticalToolbar.AddButton(newSubcategoryButton);
            }
        } // AddActionButtons

        /// <summary>
        /// The tab titles are set after the base initialisation, on every request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.DetailsTab.Title         = Config<CategoryConfig>.Current.DetailsTabTitle;
            this.CategoryProductsTab.Title = Config<CategoryConfig>.Current.RelatedProductsTabTitle;
        } // OnInit

        #endregion
    } // CategoryEditorPage
} // Core.Web.Admin.Pages.CategoryPages
