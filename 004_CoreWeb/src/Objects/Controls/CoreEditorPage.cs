/*
 * Base class for admin editor pages of a business object type T. It supplies the Global entity
 * storage, admin URL factory and redirection parameter manager to BaseEditorPage. During Init it
 * adds a go-to-viewer button and restores the active tab named in the redirection parameters. URL
 * and storage validation failures are logged and turned into a redirect to the admin default page.
 * Breadcrumbs depend on whether the page type is New, and the page title is built from the
 * entity's singular title and the current item.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Static;
using Core.Web.Objects.Actions;
using Core.Web.Objects.EntityTitles;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Tabs;
using norteNia.Core.Utilities;
using Core.Web.Admin.Controls;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Controls
{
	/// <summary>
	/// Derived pages supply Editor and ModuleID. ModuleID is cast to Modules when the breadcrumbs
	/// are built.
	/// </summary>
	public abstract class CoreEditorPage<T>: BaseEditorPage<T>, IModulePage
		where T: class, IBusinessObject, new()
	{
        protected VerticalToolbar VerticalToolbar;
        protected TabContainer TabContainer;

		#region BasePage implementation

		protected override IEntityStorage EntityStorage
		{
			get
			{
				return Global.EntityStorage;
			}
		}

		protected override IEntityUrlFactory UrlFactory
		{
			get
			{
				return Global.AdminUrlFactory;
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
            SetActiveTabItem();
        }

		#endregion

        protected override List<BreadCrumbsItem> BuildBreadCrumbs()
        {
            // New pages get new-item breadcrumbs, and every other page type gets the editor
            // breadcrumbs.
            if (UrlContext.PageType == PageType.New)
            {
                return BreadCrumbsBuilder.BuildDefaultNewItemBreadCrumbs<T>(UrlBuilder, UrlContext, (Core.DBO.Static.Modules)ModuleID);
            }

            return BreadCrumbsBuilder.BuildDefaultEditorBreadCrumbs<T>(UrlBuilder, UrlContext, (Core.DBO.Static.Modules)ModuleID);
        }

        private void SetActiveTabItem()
        {
            // When there are no redirection parameters, or they lack the configured active-tab
            // key, the default tab stays active.
            if (RedirectionParameters == null
                || !RedirectionParameters.ContainsKey(Config<Objects.EntityUrls.Config.RedirectionParametersConfig>.Current.ActiveTabKey))
            {
                return;
            }

            string tabID = RedirectionParameters[Config<Objects.EntityUrls.Config.RedirectionParametersConfig>.Current.ActiveTabKey];
            // The value is treated as a control id inside TabContainer. An id that is not found,
            // or that names a control which is not an ITabItem, is ignored.
            ITabItem tabItem = TabContainer.FindControl(tabID) as ITabItem;

            if (tabItem != null)
            {
                TabContainer.ActiveItem = tabItem;
            }
        }

        protected virtual void AddActionButtons()
        {
            GoToViewerPageAction<T> viewerAction = new GoToViewerPageAction<T>(this);
            ActionButton viewerButton = new ActionButton(viewerAction);

            if (VerticalToolbar != null)
            {
                VerticalToolbar.AddButton(viewerButton);
            }
        }

        protected override void ValidateUrlContext(IUrlContext context)
        {
            // Any exception from base validation is logged, and the user is sent to
            // AdminDefaulPage instead of seeing an error. Checks that overrides add after calling
            // this method are outside the try.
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

        protected override string PageTitle
        {
            get
            {
                Type type = typeof(T);

                string entityTitle = EntityTitleAssistant.Instance.GetFullEntityTitle(type).Singular;
                string pageTitle;

                // An existing item with a known singular title gets the edit template with two
                // arguments: the title and the item's formatted ToString. A new item, or any item
                // whose title is null, gets the one-argument new-item template, where a null title
                // formats as an empty string.
                if (!CurrentItem.IsNew
                    && entityTitle != null)
                {
                    string formattedEntityName = TextUtility.FormatText(CurrentItem.ToString());
                    pageTitle = string.Format(Config<UI>.Current.EditEntityPageTitleTemplate, entityTitle, formattedEntityName);
                }
                else
                {
                    pageTitle = string.Format(Config<UI>.Current.EditNewEntityPageTitleTemplate, entityTitle);
                }

                return pageTitle;
            }
        }
	}
}
