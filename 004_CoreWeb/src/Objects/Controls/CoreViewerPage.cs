/*
 * Base class for admin viewer pages of type T. It supplies the Global storage, admin URL factory
 * and redirection manager to BaseViewerPage. During Init it adds a go-to-editor button to the
 * vertical toolbar, and it builds the default viewer breadcrumbs. URL or storage validation
 * failures become a logged redirect to the admin default page. The title is built from the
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
using norteNia.Core.Utilities;
using Core.Web.Admin.Controls;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Controls
{
	public abstract class CoreViewerPage<T>: BaseViewerPage<T>, IModulePage
		where T: class, IBusinessObject, new()
	{
        protected VerticalToolbar VerticalToolbar;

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
            // Buttons are added on every request, right after base initialization.
            base.OnInit(e);
            AddActionButtons();
        }

		#endregion

        protected override List<BreadCrumbsItem> BuildBreadCrumbs()
        {
            return BreadCrumbsBuilder.BuildDefaultViewerBreadCrumbs<T>(UrlBuilder, UrlContext, (Core.DBO.Static.Modules)ModuleID);
        }

		protected virtual void AddActionButtons()
		{
			// Unlike the editor's GoToViewerPageAction<T>, this action is not generic. The button
			// is skipped when the page declares no VerticalToolbar.
			GoToEditorPageAction editorAction = new GoToEditorPageAction(this);
            ActionButton editorButton = new ActionButton(editorAction);
            
			if (VerticalToolbar != null)
			{
				VerticalToolbar.AddButton(editorButton);
			}
		}

        protected override void ValidateUrlContext(IUrlContext context)
        {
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
            // Storage validation failures follow the same log-and-redirect path as URL validation.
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

                // Existing items with a non-null title use ViewEntityPageTitleTemplate with the
                // title and the formatted item text. Otherwise ViewNewEntityPageTitleTemplate gets
                // the title alone, and a null title formats as an empty string.
                if (!CurrentItem.IsNew
                    && entityTitle != null)
                {
                    string formattedEntityName = TextUtility.FormatText(CurrentItem.ToString());
                    pageTitle = string.Format(Config<UI>.Current.ViewEntityPageTitleTemplate, entityTitle, formattedEntityName);
                }
                else
                {
					pageTitle = string.Format(Config<UI>.Current.ViewNewEntityPageTitleTemplate, entityTitle);
                }

                return pageTitle;
            }
        }
	}
}
