/*
 * Lists category listing pages for the site map. Each category yields one URL, or one URL per
 * listing page when its products fill more than one page at the first configured page size. The
 * list is built from the database on first read and then cached in the instance, with every entry
 * stamped with the current time.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using norteNia.BLL;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants;
using Core.Web.Objects.Utility;

namespace Core.Web.Objects.SiteMapGeneration
{
    /// <summary>
    /// Category site map generator
    /// </summary>
    public class CategorySiteMapGenerator : ISiteMapSource
    {
        /// <summary>
        /// Fixed identifier returned by PageTypeID for this source; the content page and product
        /// sources use 1 and 3.
        /// </summary>
        private readonly int pageTypeID = 2;
        private List<KeyValuePair<string, DateTime>?> pageList;

        #region ISiteMapSource Members
        /// <summary>
        /// Gets the page type ID.
        /// </summary>
        /// <value>The page type ID.</value>
        public int PageTypeID
        {
            get { return pageTypeID; }
        }

        /// <summary>
        /// Gets the page list.
        /// </summary>
        /// <value>The page list.</value>
        public List<KeyValuePair<string, DateTime>?> PageList
        {
            get
            {
                // Built only once per instance; later reads return the same list even if
                // categories or products have changed.
                if(pageList ==  null)
                {
                    pageList = new List<KeyValuePair<string, DateTime>?>();
                    var categories = Factory<Category>.Current.GetAll();
                    foreach (var category in categories)
                    {
                        var productsCount = Factory<Product>.Current.GetCount(ProductService.Instance.BuildProductsInCategoryCondition(category.CategoryID));
                        var pagesCount = GetPageCount(productsCount);
                        // A category with a single page is listed under the plain category URL,
                        // without a page number.
                        if(pagesCount>1)
                        {
                            for (int page = 1; page <= pagesCount; page++)
                            {
                                pageList.Add(new KeyValuePair<string, DateTime>(UrlBuilder.GetCategoryUrl(category, page), DateTimeUtility.Now));
                            }
                        }
                        else
                        {
                            pageList.Add(new KeyValuePair<string, DateTime>(UrlBuilder.GetCategoryUrl(category), DateTimeUtility.Now));    
                        }                        
                    }
                }
                return pageList;
            }
        }

        private int GetPageCount(int productsCount)
        {
            // The first configured listing page size decides how many pages a category needs.
            var pageSize = Config<Core.Web.Constants.Constants>.Current.ProductListingPageSizes[0];
            // Integer division rounded up: 25 products at 10 per page give 2 here, and the check
            // below raises it to 3.
            var pageCount = productsCount/pageSize;
            if(pageCount*pageSize < productsCount)
            {
                pageCount++;
            }
            // An empty category still gets one page, so it appears in the map.
            if (productsCount == 0)
            {
                pageCount = 1;
            }
            return pageCount;
        }
        #endregion
    }
}
