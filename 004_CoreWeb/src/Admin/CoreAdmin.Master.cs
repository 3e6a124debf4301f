using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norteNia.Controls;
using Core.Web.Controls;
using norteNia.Core.Config;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.BLL.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.BLL;
using Core.Web.Admin.Controls;
using norteNia.Controls.Utilities;
using Core.Web.Admin.PageElements;
using Core.Web.Constants;
using norteNia.Core.Utilities;
using Core.Web.Objects.Utility;
using Core.DBO.Static;

namespace Core.Web.Admin
{
    public partial class CoreAdmin : BaseMasterPage
    {
        #region Private Fields
        private bool hideSidePanel;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the hide side panel.
        /// </summary>
        /// <value>The hide side panel.</value>
        public bool HideSidePanel
        {
            // Setting this also shows or hides the main menu and side panel together.
            get
            {
                return hideSidePanel;
            }
            set
            {
                hideSidePanel = value;
                MainMenu.Visible = !value;
                SidePanelControl.Visible = !value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [hide page title].
        /// </summary>
        /// <value><c>true</c> if [hide page title]; otherwise, <c>false</c>.</value>
        public bool HidePageTitle
        {
            get
            {
                return !PageTitleControl.Visible;
            }
            set
            {
                PageTitleControl.Visible = !value;
            }
        }

        /// <summary>
        /// Gets the menu.
        /// </summary>
        /// <value>The menu.</value>
        public IMenu Menu
        {
            get
            {
                return MainMenu;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is side panel expanded.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is side panel expanded; otherwise, <c>false</c>.
        /// </value>
        public bool IsSidePanelExpanded
        {
            get
            {
                return SidePanelControl.IsExpanded;
            }
            set
            {
                SidePanelControl.IsExpanded = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is debug mode.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is debug mode; otherwise, <c>false</c>.
        /// </value>
        protected bool IsDebugMode
        {
            get
            {
                bool value = false;
                // Debug mode is read only when the application implements IApplicationConfig;
                // otherwise it is false.
                if (Context.ApplicationInstance is IApplicationConfig)
                {
                    value = ((IApplicationConfig)norteNia.BLL.Web.ApplicationInstance.Instance).IsDebugMode;
                }

                return value;
            }
        }

        public string Styles
        {
            get
            {
                string value = string.Empty;
                if (Resources != null)
                {
                    value = Resources.GenerateAllCssLinks(Context);
                }

                return value;
            }
        }

        public string PageTitle
        {
            get
            {
                StringBuilder pageTitle = new StringBuilder();

                // Outside setup mode the title gets the back-end prefix from global settings,
                // joined to the page title by ": " only when both parts are present.
                if (!Global.IsSetupMode)
                {
                    pageTitle.Append(GlobalSettingsCollection.Instance.BackendMetaTitlePrefixValue);

                    if (!string.IsNullOrEmpty(Metadata.Title))
                    {
                        if (pageTitle.Length > 0)
                        {
                            pageTitle.Append(": ");
                        }

                        pageTitle.Append(Metadata.Title);
                    }
                }
                else
                {
                    // In setup mode the global settings are not read; only the page's own title is
                    // used.
                    if (!string.IsNullOrEmpty(Metadata.Title))
                    {
                        pageTitle.Append(Metadata.Title);
                    }
                }

                return pageTitle.ToString();
            }
        }

        public override ResourcesManager Resources
        {
            get
            {
                return Global.BackEndResourceManager;
            }
        }
        #endregion

        #region Methods
        protected void LogoutServerClick(Object sender, EventArgs e)
        {
            FormsAuthentication.SignOut();
            // Redirects to the same address so the request runs again without the signed-out
            // login.
            Response.Redirect(Request.Url.ToString());
        }
        #endregion

        #region Overriden Properties

        /// <summary>
        /// Generates the ID.
        /// </summary>
        /// <returns></returns>
        public override string GenerateID()
        {
            // For a 404 the ID is built from the admin error page path with slashes removed, so
            // every 404 gets the error page's ID.
            if (Response.StatusCode == 404)
            {
                return (Request.ApplicationPath + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.ErrorPage).Replace("/", string.Empty);
            }

            return base.GenerateID();
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Handles the <see cref="E:System.Web.UI.Control.Init"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> object that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The tracer gets application state only when the application implements
            // IApplicationConfig.
            if (Context.ApplicationInstance is IApplicationConfig)
            {
                TracerControl.ApplicationState = Context.ApplicationInstance as IApplicationConfig;
            }
        }
        #endregion
    }
}
