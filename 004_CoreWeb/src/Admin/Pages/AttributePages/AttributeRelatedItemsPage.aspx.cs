/*
 * Loads one attribute by the ID in the query string and shows its related categories on a tabbed
 * page. OnPreInit first calls ParseUrl to read the ID, then loads the attribute through the
 * factory and stores it as the current Attribute item in the shared entity storage. A missing or
 * non-positive ID sends the user to the admin default page, and an unknown ID sends them to the
 * attribute listing. On the first request, OnInit opens the tab named in the redirection
 * parameters, and on every request it sets the categories tab title. The breadcrumbs and the page
 * title both depend on the ID and attribute loaded in OnPreInit.
 */
namespace Core.Web.Admin.Pages.AttributePages
{
    using norteNia.BLL.Ajax;
    using norteNia.BLL.Controls;
    using norteNia.BLL.Security;
    using norteNia.BLL.Utilities;
    using norteNia.BLL.Web;
    using norteNia.Controls.Tabs;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Utilities;
    using norteNia.DAL.BusinessObjects;
    using Core.DBO.Config.Attributes;
    using Core.DBO.Entity.Attributes;
    using Core.Web.Admin.Controls.Binding.Attributes;
    using Core.Web.Constants.UI;
    using Core.Web.Constants;
    using Core.Web.Objects.EntityUrls.Config;
    using Core.Web.Objects.Utility;
    using Core.Web.Objects.Web;
    using System.Collections.Generic;
    using System.Web.UI;
    using System;
    using Attribute = Core.DBO.Entity.Attributes.Attribute;

    public partial class AttributeRelatedItemsPage : BaseManagementPage, IModulePage, norteNia.BLL.Controls.IBreadCrumbsSource
    {
        #region Fields

        /// <summary>
        /// Holds the ID that ParseUrl reads in OnPreInit, or -1 when the parameter is absent. The
        /// attribute lookup and the breadcrumbs both use it.
        /// </summary>
        private int attributeID;

        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes the CurrentItem of the Attribute bean in Global.EntityStorage, so any
        /// code that reads that bean sees the attribute loaded by this page.
        /// </summary>
        private Attribute CurrentAttribute
        {
            get
            {
                return Global.EntityStorage.GetBean<Attribute>().CurrentItem;
            }
            set
            {
                Global.EntityStorage.GetBean<Attribute>().CurrentItem = value;
            }
        }

        /// <summary>
        /// Passes the attribute's ToString through TextUtility.FormatText and puts the result into
        /// the configured title template. It relies on OnPreInit having loaded the attribute.
        /// </summary>
        protected string PageTitle
        {
            get
            {
                string attributeName = TextUtility.FormatText(this.CurrentAttribute.ToString());
                string title         = string.Format(Config<UI>.Current.EditAttributeRelatedItemsPageTitleTemplate, attributeName);

                return title;
            }
        } // PageTitle

        #endregion

        #region Implementation Of IBreadCrumbsSource

        /// <summary>
        /// Calls BuildBreadCrumbs on each read, so a new list is built every time.
        /// </summary>
        public List<BreadCrumbsItem> Path
        {
            get
            {
                return this.BuildBreadCrumbs();
            }
        } // Path

        #endregion

        #region IModulePage Members


        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.AttributeManagement;
            }
        }


        #endregion

        #region Overriden Methods

        /// <summary>
        /// Raises the Pre-Initialization event of the Page Lifecycle.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            base.OnPreInit(e);

            // parse the URL for required parameters
            this.ParseUrl();

            // getting the attribute
            this.CurrentAttribute = Factory<Attribute>.Current.GetByID(this.attributeID);

            // a non-existing attribute ID
            if (this.CurrentAttribute == null)
            {
                // Passes null as the second argument of the listing URL builder.
                this.Response.Redirect(Global.AdminUrlFactory.CreateBuilder().GetClientListingUrl(typeof(Attribute), null));
            }
        } // OnPreInit

        /// <summary>
        /// Raises the Initialization event of the Page Lifecycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Only the initial request takes the tab from the redirection parameters; a postback
            // does not reset the active tab here.
            if (!this.IsPostBack)
            {
                this.SetActiveTabItem();
            }

            this.CategoriesTab.Title = Config<AttributeConfig>.Current.RelatedCategories;
        } // OnInit

        #endregion


        #region Methods

        /// <summary>
        /// Parses the URL for required parameters.
        /// </summary>
        private void ParseUrl()
        {
            // getting the attribute ID from the QueryString
            this.attributeID = RequestParamParser.InGet<int>(Config<UrlConstants>.Current.AttributeIdParamName, -1);

            // an attribute ID is not specified in Url
            if (this.attributeID <= 0)
            {
                // An absent parameter gives -1, so an absent ID and an explicit 0 both lead to
                // this redirect.
                this.Response.Redirect(UrlBuilder.AdminDefaulPage);
            }
        } // ParseUrl

        protected List<BreadCrumbsItem> BuildBreadCrumbs()
        {
            // Builds the breadcrumbs from the raw attributeID rather than from the loaded entity.
            return BreadCrumbsBuilder.BuildAttributeCategoriesBreadCrumbs(Global.AdminUrlFactory.CreateBuilder(), this.attributeID);
        } // BuildBreadCrumbs

        private void SetActiveTabItem()
        {
            // The parameters can be null or can lack the active-tab key, and in either case the
            // default tab stays active.
            var parameters = Global.RedirectionParametersManager.GetRedirectionParameters();
            if ((parameters != null) && (parameters.ContainsKey(Config<RedirectionParametersConfig>.Current.ActiveTabKey)))
            {
                var activeTabItem = parameters[Config<RedirectionParametersConfig>.Current.ActiveTabKey];
                // The stored value is used as a control ID inside TabContainer. The 'as' cast
                // gives null when no control matches or the control is not an ITabItem.
                var tabItem       = this.TabContainer.FindControl(activeTabItem) as ITabItem;

                if (tabItem != null)
                {
                    this.TabContainer.ActiveItem = tabItem;
                }
            }
        } // SetActiveTabItem

        #endregion
    } // AttributeRelatedItemsPage
} // Core.Web.Admin.Pages.AttributePages
