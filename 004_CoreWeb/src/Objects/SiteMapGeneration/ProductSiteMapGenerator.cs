/*
 * Lists the details page URL of each product returned by GetUserEnabledProducts for the site map,
 * dated with the current time. The list is loaded on first access and cached in the instance
 * afterwards.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using norteNia.BLL;
using norteNia.Core.Utilities;
using Core.Web.Constants;
using Core.Web.Objects.Utility;

namespace Core.Web.Objects.SiteMapGeneration
{
    /// <summary>
    /// Product site map generator
    /// </summary>
    public class ProductSiteMapGenerator : ISiteMapSource
    {
        /// <summary>
        /// Fixed identifier returned by PageTypeID; the content page and category sources use 1 and
        /// 2.
        /// </summary>
        private readonly int pageTypeID = 3;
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
                // Filled only on the first read, so product changes made after that are not
                // reflected by this instance.
                if(pageList == null)
                {
                    pageList = new List<KeyValuePair<string, DateTime>?>();
                    var products = ProductService.Instance.GetUserEnabledProducts();
                    foreach (var product in products)
                    {
                        pageList.Add(new KeyValuePair<string, DateTime>(UrlBuilder.GetProductDetailsUrl(product), DateTimeUtility.Now));
                    }
                }
                return pageList;
            }
        }
        #endregion
    }
}
