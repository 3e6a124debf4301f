using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.Utilities;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Base page for all work with entities.
    /// </summary>
    /// <typeparam name="T">Type of entity.</typeparam>
    public abstract class BaseEntityPage<T> : BaseManagementPage, IManagementController, IBreadCrumbsSource
        where T : class, IBusinessObject, new()
    {
        private List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

        private IUrlContext urlContext;
        /// <summary>
        /// Contains the entity information and is used for proper page managing.
        /// </summary>
        /// <value>Url context.</value>
        public IUrlContext UrlContext
        {
            get
            {
                return urlContext;
            }
        }

        private IEntityUrlBuilder urlBuilder;
        private IEntityUrlParser urlParser;

        /// <summary>
        /// Url parser instance.
        /// </summary>
        protected IEntityUrlParser UrlParser
        {
            get
            {
                if (urlParser == null)
                {
                    urlParser = UrlFactory.CreateParser();
                }
                return urlParser;
            }
        }

        /// <summary>
        /// Url builder instance for creating proper urls.
        /// </summary>
        /// <value>Url builder.</value>
        public IEntityUrlBuilder UrlBuilder
        {
            get
            {
                if (urlBuilder == null)
                {
                    urlBuilder = UrlFactory.CreateBuilder();
                }
                return urlBuilder;
            }
        }

        private IDictionary<string, string> redirectionParameters;
        /// <summary>
        /// Key-value redirection parameters collection.
        /// </summary>
        /// <value>Redirection parameters collection.</value>
        protected IDictionary<string, string> RedirectionParameters
        {
            get
            {
                return redirectionParameters;
            }
        }

        /// <summary>
        /// Breadcrumbs tree.
        /// </summary>
        public List<BreadCrumbsItem> Path
        {
            get
            {
                return path;
            }
        }

        /// <summary>
        /// Title for entity page.
        /// </summary>
        /// <value>Entity title.</value>
        public virtual string EntityTitle
        {
            get { return Factory<T>.Current.PropertyMapping.EntityTitle; }
        }

        /// <summary>
        /// Initializes static objects.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnPreInit(EventArgs e)
        {
            // Order matters: parse the URL, check its entity type, fill the storage, validate it,
            // and only then run base PreInit, so the storage is ready before Init.
            urlContext = UrlParser.ParseClientEntityUrl(Request.RawUrl);
            ValidateUrlContext(urlContext);
            UpdateEntityStorageByUrlContext();
            ValidateEntityStorage();
            base.OnPreInit(e);
        }

        /// <summary>
        /// Initializes dynamic objects that depend on the static object data.
        /// Contains logic for specifying EntityStorage dependently on current <see cref="UrlContext" />.
        /// If you automatically specify 1:1 'parent-child' entities relations (e.g. self-referenced or generic parents),
        /// you have to override this method and call BaseEntityPage's implementation by yourself.
        /// </summary>
        protected virtual void UpdateEntityStorageByUrlContext()
        {

        }

        /// <summary>
        /// Provides a mechanism for control customized validation of <see cref="EntityStorage" /> before <see cref="OnInit"/> execution.
        /// </summary>
        protected virtual void ValidateEntityStorage()
        {

        }

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
        /// Applies all actions related to the entity instance, that need user input.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Breadcrumbs are built after base OnInit, when the storage is already filled.
            path = BuildBreadCrumbs();
            if (!IsPostBack)
            {
                // Parameters are read once on the first GET and then cleared, so a refresh does
                // not reuse them; on postbacks RedirectionParameters stays null.
                redirectionParameters = RedirectionParametersManager.GetRedirectionParameters();
                RedirectionParametersManager.ClearRedirectionParameters();
            }
            RegisterStartUpScript(Core.Config.Constants.Config<norteNia.Controls.Constants.JSConstants>.Current.ErrorHandlerScript, string.Format(Core.Config.Constants.Config<norteNia.Controls.Constants.JSConstants>.Current.ErrorHandlerPattern, string.Empty));
        }

        #region Breadcrumb building


        protected abstract List<BreadCrumbsItem> BuildBreadCrumbs();

        #endregion

        #region Managing logic

        /// <summary>
        /// Loads an entity by its identifier and sets it as the current item of the entity storage.
        /// </summary>
        public TEntity UpdateEntityStorageByID<TEntity>(int id) where TEntity : class, IBusinessObject, new()
        {
            // A missing id yields null, which is still stored; ValidateEntityStorage is where
            // callers reject it.
            var entity = Factory<TEntity>.Current.GetByID(id);
            EntityStorage.GetBean<TEntity>().CurrentItem = entity;
            return entity;
        }

        /// <summary>
        /// Checks the conformity between the page entity type and url entity type.
        /// </summary>
        /// <param name="context">The context.</param>
        protected virtual void ValidateUrlContext(IUrlContext context)
        {
            // The page's T must match the entity type parsed from the URL, or the request fails.
            if (context.EntityType != typeof(T))
            {
                throw new ApplicationException(string.Format(@"Entity type for the page ({0}) and entity type, 
                                                                specified in the url, should be equal. 
                                                                You should redirect to a page with another 
                                                                Type parameter from such an url. 
                                                                Check the url rewriting section in the Web.Config.", typeof(T)));
            }
        }

        #endregion

        protected abstract IEntityStorage EntityStorage { get; }
        protected abstract IEntityUrlFactory UrlFactory { get; }
        protected abstract IRedirectionParametersManager RedirectionParametersManager { get; }


        /// <summary>
        /// Redirects to a page of entities listing (<see cref="IListingPage{T}"/>) from current Url context.
        /// </summary>
        protected void GoToListingPage()
        {
            // Response.Redirect ends the response, so code after a GoTo call does not run.
            Response.Redirect(UrlBuilder.GetClientListingUrl(typeof(T), UrlContext.ParentEntityIDs));
        }

        /// <summary>
        /// Redirects to a page of entity editor (<see cref="IEditorPage{T}"/>) from current Url context.
        /// </summary>
        /// <param name="id">The id.</param>
        protected void GoToEditorPage(int id)
        {
            Response.Redirect(UrlBuilder.GetClientEditorUrl(typeof(T), id, UrlContext.ParentEntityIDs));
        }

        /// <summary>
        /// Redirects to a page of entity viewer (<see cref="IViewerPage{T}"/>) from current Url context.
        /// </summary>
        /// <param name="id">The id.</param>
        protected void GoToViewPage(int id)
        {
            Response.Redirect(UrlBuilder.GetClientViewerUrl(typeof(T), id, UrlContext.ParentEntityIDs));
        }

        /// <summary>
        /// Redirects to a page of a new entity instance (<see cref="ICreatePage{T}"/>) from current Url context.
        /// </summary>
        protected void GoToNewPage()
        {
            Response.Redirect(UrlBuilder.GetClientNewUrl(typeof(T), UrlContext.ParentEntityIDs));
        }

        /// <summary>
        /// Redirects to a page of entities listing (<see cref="IListingPage{T}"/>) from current Url context.
        /// </summary>
        protected void GoToListingPage(IDictionary<string, string> redirectionParameters)
        {
            // Parameters are stored before the redirect and picked up by the target page's OnInit
            // on its first GET.
            RedirectionParametersManager.SetRedirectionParameters(redirectionParameters);
            GoToListingPage();
        }

        /// <summary>
        /// Redirects to a page of entity editor (<see cref="IEditorPage{T}"/>) from current Url context.
        /// </summary>
        /// <param name="id">The id.</param>
        protected void GoToEditorPage(int id, IDictionary<string, string> redirectionParameters)
        {
            RedirectionParametersManager.SetRedirectionParameters(redirectionParameters);
            GoToEditorPage(id);
        }

        /// <summary>
        /// Redirects to a page of entity viewer (<see cref="IViewerPage{T}"/>) from current Url context.
        /// </summary>
        /// <param name="id">The id.</param>
        protected void GoToViewPage(int id, IDictionary<string, string> redirectionParameters)
        {
            RedirectionParametersManager.SetRedirectionParameters(redirectionParameters);
            GoToViewPage(id);
        }

        /// <summary>
        /// Redirects to a page of a new entity instance (<see cref="ICreatePage{T}"/>) from current Url context.
        /// </summary>
        protected void GoToNewPage(IDictionary<string, string> redirectionParameters)
        {
            RedirectionParametersManager.SetRedirectionParameters(redirectionParameters);
            GoToNewPage();
        }

        public void GoToPage(string url, IDictionary<string, string> redirectionParameters)
        {
            // A null collection leaves any previously stored parameters in place.
            if (redirectionParameters != null)
            {
                RedirectionParametersManager.SetRedirectionParameters(redirectionParameters);
            }
            Response.Redirect(url);
        }

        public void GoToPage(string url)
        {
            Response.Redirect(url);
        }
    }
}
