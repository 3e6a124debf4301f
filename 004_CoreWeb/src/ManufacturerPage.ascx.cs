/*
 * Code-behind for a page that lists one manufacturer's products. OnInit loads the manufacturer
 * named by the URL parameter, where a missing or unknown one ends in a 404, then builds
 * breadcrumbs from the home page and the manufacturer title and reads the page number. Page
 * numbers are 1-based in URLs and 0-based in CurrentPage, and GetPageUrl converts back. Attribute
 * filters are always displayed and limited to customer attributes.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norteNia.BLL.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Attributes;
using Core.DBO.Service.Manufacturers;
using Core.DBO.Service.Products;
using Core.Web.Constants;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using System.Collections;
using Core.Web.Constants.UI;
using Core.Web.Objects;
using norteNia.BLL.Controls;



namespace Core.Web
{
    public class ManufacturerPage : BaseFrontPage, IManufacturerPage, IBreadCrumbsPage, IPageablePage, Objects.Presentation.IPageableUrlProvider, IAttributeDependentControl
    {

        #region Controls

        protected Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;
        protected Core.Web.Controls.Products.ManufacturerProducts Products;

        #endregion

        #region Properties

        #region IManufacturerPage Members

        int currentPage;
        /// <summary>
        /// Zero-based index of the page shown. It stays 0 when the page parameter is absent or not
        /// positive.
        /// </summary>
        public int CurrentPage
        {
            get { return currentPage; }
        }



        Manufacturer currentManufacturer;
        public Core.DBO.Entity.Products.Manufacturer CurrentManufacturer
        {
            get
            {
                // Loaded once per page instance. GetCurrentManufacturer throws rather than
                // returning null.
                if (currentManufacturer == null)
                {
                    currentManufacturer = GetCurrentManufacturer();
                }

                return currentManufacturer;
            }
        }

        #endregion

        #region IBreadCrumbsPage Members

        List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();
        public List<BreadCrumbsItem> Path
        {
            get { return path; }
        }

        #endregion

        #endregion //Properties

        #region Page Events

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (CurrentManufacturer == null)
            {
                throw new CustomException(@"Manufacturer is undefined.");
            }

            BuildSitePath();

            ParsePageNumber();
        }

        #endregion

        #region Methods

        #region Product Manufacturer

        private Manufacturer GetCurrentManufacturer()
        {
            Manufacturer currentPageManufacturer = null;

            string url = RequestParamParser.InGet(Config<UrlConstants>.Current.ManufacturerUrlRequestParamName, string.Empty);

            if (!string.IsNullOrEmpty(url))
            {
                currentPageManufacturer = ManufacturerService.Instance.GetByUrl(url);
            }

            if (currentPageManufacturer == null)
            {
                // An empty or unknown URL parameter becomes a 404 instead of a null manufacturer,
                // and the message includes the requested value.
                throw new HttpException(404, string.Format("Manufacturer can not be found (url = \"{0}\").", url));
            }

            return currentPageManufacturer;
        }

        #endregion

        #region Pagination

        void ParsePageNumber()
        {
            // Defaults to 1 when absent. Example: page=3 gives CurrentPage 2, while page=0 or a
            // negative value leaves CurrentPage at 0, the first page.
            int currentDisplayingPage = RequestParamParser.InGet<int>(Config<UrlConstants>.Current.PageRequestParam, 1);

            if (currentDisplayingPage > 0)
            {
                currentPage = currentDisplayingPage - 1;
            }
        }

        #endregion


        #region Private Methods

       
        void BuildSitePath()
        {
            path.Add(new BreadCrumbsItem(
                         ContentPageManager.Default.Header, UrlBuilder.Home));
            path.Add(new BreadCrumbsItem(CurrentManufacturer.Title));
        }


        #region IPageableUrlProvider Members

        public string GetPageUrl(int pageNumber)
        {
            // Takes a zero-based page index and builds a 1-based URL, so GetPageUrl(0) links to
            // page 1.
            return UrlBuilder.GetManufacturerUrl(CurrentManufacturer, pageNumber + 1);
        }

        #endregion



        #endregion

        #endregion //Methods



        #region IAttribureDependentControl Members

        public bool DisplayFilters
        {
            get { return true; }
        }

        public ICriterion AttributesCriterion
        {
            // Limits the attributes offered for filtering to those whose IsCustomerAttribute is
            // true.
            get { return Expression.Equal("IsCustomerAttribute", true); }
        }

        public ICollection<AttributeValue> SelectedValues
        {
            get;
            set;
        }

        #endregion
    }
}
