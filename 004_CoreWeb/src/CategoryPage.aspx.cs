/*
 * Renders one product category, chosen by a query-string URL value, and acts as the category
 * source for breadcrumbs, paging and attribute filters. OnInit first reads CurrentCategory through
 * the subscription check. That read resolves the category lazily and throws an HTTP 404 when it
 * cannot be found. OnInit then builds the breadcrumbs, the metadata and the zero-based page index,
 * and GetPageUrl turns that index back into one-based page numbers for links. AttributesCriterion
 * builds, on first use, a query condition that limits attributes to customer attributes linked to
 * this category.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Core.Web.Controls.Categories;
using Core.Web.Controls.Layout;
using Core.Web.Controls.Products;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Security;
using Core.Web.Objects.Utility;
using norteNia.BLL.Controls;
using norteNia.BLL.Utilities;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Categories;
using Core.DBO.Service.Categories;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Customers;
using Core.DBO.Static;
using Core.Web.Objects.Web;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.MetaData;
using Expression = norteNia.DAL.Queries.Expressions.Expression;

namespace Core.Web
{
    public partial class CategoryPage : BaseFrontPage, ICategoryPage, IBreadCrumbsPage, IPageablePage, IPageableUrlProvider, IAttributeDependentControl
    {
        /// <summary>
        /// This is a zero-based page index; it stays 0 when the page parameter is missing or not
        /// positive.
        /// </summary>
        private int currentPage = 0;

        private Category currentCategory = null;

        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();
        private ICriterion attributesCondition = null;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Reading CurrentCategory here triggers the lookup, so an unknown category stops the
            // request with a 404 before breadcrumbs or metadata are built.
            SubscriptionSecurityChecker.Instance.ValidateCategoryRequest(CurrentCategory, Context);
            BuildSitePath();

            FillMetadata();

            ParsePageNumber();
        }

        #region • Методы подготовки страницы

        public Category CurrentCategory
        {
            get
            {
                if (currentCategory == null)
                {
                    currentCategory = GetCurrentCategory();
                }
                return currentCategory;
            }
        }

        public int CurrentPage
        {
            get { return currentPage; }
        }

        private static Category GetCurrentCategory()
        {
            string url = RequestParamParser.InGet(Config<UrlConstants>.Current.CategoryUrlRequestParamName, string.Empty);
            Category result = null;

            // An empty or missing parameter skips the lookup and falls through to the 404, with an
            // empty url in the message.
            if (!string.IsNullOrEmpty(url))
            {
                result = CategoryService.Instance.GetByUrl(url);
            }

            if (result == null)
            {
                throw new HttpException(404, String.Format("Category can not be found (url = \"{0}\").", url));    
            }

            return result;
        }

        private void FillMetadata()
        {
            Metadata.Title = CurrentCategory.MetaTitle;

            Metadata.Description = CurrentCategory.MetaDescription;

            Metadata.Keywords = CurrentCategory.MetaKeywords;

            MetaDataUtility.FillDefaultMetaData(Metadata, CurrentCategory);
        }

        private void ParsePageNumber()
        {
            int pageNumber = RequestParamParser.InGet(Config<UrlConstants>.Current.PageRequestParam, 1);

            // For example, page=3 gives index 2, and a missing parameter defaults to 1 and gives
            // 0. A value of 0 or below is ignored, and the index stays 0.
            if (pageNumber > 0)
            {
                currentPage = pageNumber - 1;
            }
        }
        #endregion

        #region IBreadCrumbsPage Members

        public List<BreadCrumbsItem> Path
        {
            get { return path; }
        }

        #endregion

        #region IPageablePage Members

        public string GetPageUrl(int pageNumber)
        {
            // This is the inverse of ParsePageNumber, so index 2 produces a URL for page 3.
            return UrlBuilder.GetCategoryUrl(CurrentCategory, pageNumber + 1);
        }

        #endregion

        #region • Методы подготовки страницы

        private void BuildSitePath()
        {
            path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));

            List<Category> parentCategories = CategoryStorage.Instance.GetParentCategories(CurrentCategory);
            // Reverse works in place on the list the storage returns, so the crumbs follow the
            // opposite of that list's order. Each parent gets a link, and the current category is
            // added last without one.
            parentCategories.Reverse();

            foreach (Category category in parentCategories)
            {
                path.Add(new BreadCrumbsItem(category.Name, UrlBuilder.GetCategoryUrl(category)));
            }

            path.Add(new BreadCrumbsItem(CurrentCategory.Name));
        }

        #endregion

        #region IAttributeDependentControl Members

        public bool DisplayFilters
        {
            get { return true; }
        }

        public ICriterion AttributesCriterion
        {
            get
            {
                // The condition is built once per page instance and then reused.
                if (attributesCondition == null)
                {
                    BuildAttributeCondition();
                }
                return attributesCondition;
            }
        }

        private void BuildAttributeCondition()
        {
            if (CurrentCategory != null)
            {
                SelectQuery innerSelect = new SelectQuery(true);
                innerSelect.Mapping = EntityInfo<AttributeCategory>.Current;
                innerSelect.AddColumn("Attribute.AttributeID");
                innerSelect.Where = Expression.Equal("Category.CategoryID", CurrentCategory.CategoryID);

                // This is equivalent to IsCustomerAttribute = true AND AttributeID IN (SELECT
                // Attribute.AttributeID FROM the AttributeCategory mapping WHERE
                // Category.CategoryID = the current category's id).
                attributesCondition = Expression.And(Expression.Equal("IsCustomerAttribute", true),
                                                     Expression.In("AttributeID", innerSelect));
            }
        }

        /// <summary>
        /// This auto-property has no logic here; it holds whatever callers assign and starts as
        /// null.
        /// </summary>
        public ICollection<AttributeValue> SelectedValues { get; set; }

        #endregion
    }
}
