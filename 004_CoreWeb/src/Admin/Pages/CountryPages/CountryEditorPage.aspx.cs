/*
 * Edits a country through the generic editor page. It supplies the editor control and the module
 * ID and sets the details tab title from the region config.
 */
namespace Core.Web.Admin.Pages.CountryPages
{
    using norteNia.BLL.Controls;
    using norteNia.Core.Config.Constants;
    using Core.DBO.Config.Regions;
    using Core.DBO.Entity.Regions;
    using Core.Web.Admin.Controls.Editor;
    using Core.Web.Admin.Controls.TabMenu;
    using Core.Web.Objects.Controls;
    using System;

    public partial class CountryEditorPage : CoreEditorPage<Country>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base editor page its concrete control.
        /// </summary>
        protected override IEditablePlaceHolder<Country> Editor
        {
            get
            {
                return this.CountryEditor;
            }
        } // Editor


        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.CountryManagement;
            }
        } // ModuleID

        #endregion

        #region Overriden Methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The title is read from CountryConfig after the base initialisation, on every
            // request.
            this.DetailsTab.Title = Config<CountryConfig>.Current.DetailsTabTitle;
        } // OnInit

        #endregion
    } // CountryEditorPage
} // Core.Web.Admin.Pages.CountryPages
