/*
 * Help article listing page that binds the base listing logic to the HelpArticleListing control
 * and module number. On each load it decides whether rows get a check-box column.
 */
using System;
using Core.DBO.Entity.Helps;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.HelpArticlePages
{
    public partial class HelpArticleListingPage : Core.Web.Objects.Controls.CoreListingPage<Core.DBO.Entity.Helps.HelpArticle>
    {
        #region Properties

        protected override ICollectionEditorControl<HelpArticle> Listing
        {
            get { return this.HelpArticleListing; }
        }


        public override int ModuleID
        {
            get { return (int)Core.DBO.Static.Modules.HelpArticleManagement; }
        }

        #endregion

        #region Event handlers
        #region Base events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // True only for permissions ranked above Read in PermissionTypes, so read-only users
            // see no check-box column.
            this.Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
        }

        #endregion

        #endregion

    }
}
