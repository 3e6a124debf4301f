/*
 * Base class for front pages. It extends BasePage with page metadata, created for each page
 * instance with the configured default title, and with money-formatting helpers that delegate to
 * the page's Currency. It also overrides RedirectToLoginPage so that users without permission are
 * sent to the default page with an access-denied notice.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norteNia.BLL.Security;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Common;
using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using Constants = norteNia.BLL.Constants;

namespace Core.Web.Objects.Web
{
    public class BaseFrontPage : norteNia.BLL.Web.BasePage, norteNia.BLL.Web.IMetaPage
    {
        /// <summary>
        /// Created once per page instance, so each request starts with the configured default
        /// title.
        /// </summary>
        private readonly PageMetadata metadata = new PageMetadata(ConfigurationContainer.Current.Web.DefaultPageTitle);

        /// <summary>
        /// Gets the page metadata.
        /// </summary>
        /// <value>The page metadata.</value>
        public PageMetadata Metadata
        {
            get { return this.metadata; }
        }

        public override void RedirectToLoginPage(IPermissionPage page)
        {
            // string.Format fills the message template with the configured admin e-mail address.
            string accessDenied = string.Format(Config<norteNia.Core.Constants.Messages>.Current.AccessDeniedMessageTemplateTemplate, BaseApplication.Config.Mail.AdminEmail);

            // The notice is stored in the session-level action result as Information, so it is
            // kept across the redirect below.
            ApplicationInstance.Instance.SessionActionResult.ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Information, accessDenied);

            // don't do login here so far
            string url = Config<Core.Web.Constants.UrlConstants>.Current.DefaultPage + Config<Core.Web.Constants.UrlConstants>.Current.PageExtension;
            // The current full raw URL is URL-encoded and passed as the return-url parameter,
            // which keeps it intact as a single query value.
            UrlParameters getParams = new UrlParameters(Config<norteNia.BLL.Constants.UrlConstants>.Current.ReturnUrlParameterName, Server.UrlEncode(ApplicationInstance.Instance.FullRawUrl));

            // Response.Redirect with one argument ends the current response, so nothing after this
            // call runs.
            this.Response.Redirect(UrlProvider.BuildUrlWithParams(url, getParams));
        }

        #region Methods

        #region Instance Methods

        protected string SystemMoney(decimal? money)
        {
            return this.Currency.SystemMoney(money);
        }

        /// <summary>
        /// The 'as decimal?' conversion gives null for anything that is not a boxed decimal,
        /// including a boxed int or double, so such values reach SystemMoney as null.
        /// </summary>
        protected string SystemMoney(Object money)
        {
            return this.SystemMoney(money as decimal?);
        }

        protected string UserMoney(decimal? money)
        {
            return this.Currency.UserMoney(money);
        }

        /// <summary>
        /// Same conversion as above: only boxed decimals keep their value, and everything else is
        /// passed on as null.
        /// </summary>
        protected string UserMoney(Object money)
        {
            return this.UserMoney(money as decimal?);
        }

        #endregion

        #endregion
    }
}
