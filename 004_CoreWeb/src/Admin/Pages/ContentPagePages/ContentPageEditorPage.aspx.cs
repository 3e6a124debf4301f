/*
 * Edits a content page through the generic editor page. It supplies the editor control and the
 * module ID and sets the details tab title from the content page config.
 */
namespace Core.Web.Admin.Pages.ContentPagePages
{
    using norteNia.BLL.Controls;
    using norteNia.Core.Config.Constants;
    using Core.DBO.Config.Content;
    using Core.DBO.Entity.Content;
    using Core.Web.Admin.Controls.Editor;
    using Core.Web.Admin.Controls.TabMenu;
    using Core.Web.Objects.Controls;
    using System;

    public partial class ContentPageEditorPage : CoreEditorPage<ContentPage>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base editor page its concrete control.
        /// </summary>
        protected override IEditablePlaceHolder<ContentPage> Editor
        {
            get
            {
                return this.ContentPageEditor;
            }
        } // Editor


        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.ContentPageManagement;
            }
        } // ModuleID

        #endregion

        #region Overriden Methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The title is set after the base initialisation, on every request.
            this.DetailsTab.Title = Config<ContentPageConfig>.Current.DetailsTabTitle;
        } // OnInit

        #endregion
    } // ContentPageEditorPage
} // Core.Web.Admin.Pages.ContentPagePages
