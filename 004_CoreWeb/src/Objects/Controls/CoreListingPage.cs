/*
 * Base class for admin listing pages of type T. It supplies the Global storage, admin URL factory
 * and redirection manager to BaseListingPage and builds the default listing breadcrumbs. During
 * Init it adds new and delete-selected buttons to whichever horizontal toolbars the page declares.
 * Validation errors are logged and redirect to the admin default page, and at PreRender the bottom
 * toolbar is hidden for short listings.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Static;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.Logging;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.Web.Admin.Controls;
using norteNia.BLL.Controls;

namespace Core.Web.Objects.Controls
{
	public abstract class CoreListingPage<T>: BaseListingPage<T>, IModulePage
		where T: class, IBusinessObject, new()
	{
        protected HorizontalToolbar BottomToolbar;
        protected HorizontalToolbar TopToolbar;

        #region BasePage implementation

        protected override IEntityUrlFactory UrlFactory
        {
            get
            {
                return Global.AdminUrlFactory;
            }
        }
        
        protected override IEntityStorage EntityStorage
        {
            get
            {
                return Global.EntityStorage;
            }
        }

        protected override IRedirectionParametersManager RedirectionParametersManager
        {
            get
            {
                return Global.RedirectionParametersManager;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddActionButtons();
        }

        #endregion

        protected override List<BreadCrumbsItem> BuildBreadCrumbs()
        {
            return BreadCrumbsBuilder.BuildDefaultListingBreadCrumbs<T>(UrlBuilder, UrlContext, (Core.DBO.Static.Modules)ModuleID);
        }

        protected virtual void AddActionButtons()
        {
            // Virtual so derived pages can replace this set of buttons. The same two button
            // instances go to the top and bottom toolbars, and a page without either toolbar gets
            // no buttons here.
            ActionButton newButton = new ActionButton(new NewAction<T>(this, EntityTitle));
            ActionButton deleteButton = new ActionButton(new DeleteSelectedItemsAction<T>(Listing));
            
            if (TopToolbar != null)
            {
                TopToolbar.AddButton(newButton);
                TopToolbar.AddButton(deleteButton);
            }

            if (BottomToolbar != null)
            {
                BottomToolbar.AddButton(newButton);
                BottomToolbar.AddButton(deleteButton);
            }
        }

        protected override void ValidateUrlContext(IUrlContext context)
        {
            // Exceptions from base validation are logged and end in a redirect to AdminDefaulPage
            // instead of propagating.
            try
            {
                base.ValidateUrlContext(context);
            }
            catch (Exception ex) 
            {
                Logger.LogException(ex);
                GoToPage(Utility.UrlBuilder.AdminDefaulPage);
            }
        }

        protected override void ValidateEntityStorage()
        {
            try
            {
                base.ValidateEntityStorage();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                GoToPage(Utility.UrlBuilder.AdminDefaulPage);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // This runs at PreRender so the item count reflects the listing after load and
            // postback events.
            if (BottomToolbar != null)
            {
                BottomToolbar.Visible = DisplayBottomToolbar;
            }
        }

        protected bool DisplayBottomToolbar
        {
            // The bottom toolbar is shown only when the item count exceeds the configured
            // threshold. With a threshold of 10, 10 items hide it and 11 items show it.
            get { return Listing.CurrentItems.Count > Config<Constants.Constants>.Current.DisplayBottomToolbarItemsCount; }
        }
    }
}
