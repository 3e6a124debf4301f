/*
 * Listing page for site options, which sit under a parent Module. The parent's ID is taken from
 * the URL context and that Module is loaded into entity storage. The URL context and entity
 * storage are then checked against site-option rules on top of the base checks. Breadcrumbs are
 * built from the URL context, the menu is set to SiteOptionsManagement on load, and the only
 * toolbar button leads back to the parent Module's viewer.
 */
using Core.Web.Objects.Controls;
using Core.Web.Admin.Controls.Listing;
using Core.DBO.Entity.SiteOptions;
using Core.Web.Admin.Controls.Viewer;
using System.Collections.Generic;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using Core.Web.Admin.Controls;
using Core.DBO.Static;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Utility;
using norteNia.BLL.Web;
using System;
using Core.DBO.Entity.Security;
using Core.Web.Objects.Web;
using norteNia.BLL.Web.UrlBuilding;

namespace Core.Web.Admin.Pages.SiteOptionPages
{
    public class SiteOptionListingPage : CoreListingPage<SiteOption>
    {
        protected UpdatePanel SiteOptionListingUpdatePanel;
        protected SiteOptionListing SiteOptionListing;
        /// <summary>
        /// Declared on this page and used by AddActionButtons for the parent-viewer button.
        /// </summary>
        protected VerticalToolbar VerticalToolbar;

        #region Abstract Members

        protected override ICollectionEditorControl<SiteOption> Listing
        {
            get { return SiteOptionListing; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.SiteOptionsManagement; }
        }

        protected override void AddActionButtons()
        {
            ActionButton goToParentViewer = new ActionButton(new GoToParentViewerAction<Module>(this));
            VerticalToolbar.AddButton(goToParentViewer);
        }

        protected override void UpdateEntityStorageByUrlContext()
        {
            base.UpdateEntityStorageByUrlContext();
            // Calling Value on the nullable parent ID throws InvalidOperationException when the
            // URL context carries no parent Module ID.
            int id = UrlContextAssistant.GetParentIdFromUrlContext<Module>(UrlContext).Value;
            UpdateEntityStorageByID<Module>(id);
        }

        protected override List<BreadCrumbsItem> BuildBreadCrumbs()
        {
            return BreadCrumbsBuilder.BuildSiteOptionsBreadCrumbs(UrlBuilder, UrlContext);
        }

        protected override void ValidateUrlContext(IUrlContext context)
        {
            base.ValidateUrlContext(context);
            // Site-option rules are checked only after the base URL context validation has run.
            UrlContextValidator.ValidateSiteOptionsUrlContext(this);
        }

        protected override void ValidateEntityStorage()
        {
            base.ValidateEntityStorage();
            EntityStorageValidator.ValidateSiteOptionsEntityStorage(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MenuAssistant.Instance.SetModule(this, Modules.SiteOptionsManagement);
        }

        #endregion
    }
}
