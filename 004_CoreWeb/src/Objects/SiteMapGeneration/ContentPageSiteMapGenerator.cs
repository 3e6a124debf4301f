/*
 * Lists the URL of every content page for the site map, using the current time as each entry's
 * date. The list is read from the database on first access and then kept for the life of the
 * instance.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Content;
using norteNia.BLL;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants;
using Core.Web.Objects.Utility;

namespace Core.Web.Objects.SiteMapGeneration
{
    /// <summary>
    /// Content page site map generator
    /// </summary>
    public class ContentPageSiteMapGenerator : ISiteMapSource
    {
        /// <summary>
        /// Fixed identifier returned by PageTypeID; the category and product sources use 2 and 3.
        /// </summary>
        private readonly int pageTypeID = 1;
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
                // Built only once, so pages added later do not appear in this instance's list.
                if (pageList == null)
                {
                    pageList = new List<KeyValuePair<string, DateTime>?>();
                    var pages = Factory<ContentPage>.Current.GetAll();
                    foreach (var contentPage in pages)
                    {
                        pageList.Add(new KeyValuePair<string, DateTime>(UrlBuilder.GetContentPageUrl(contentPage.Url), DateTimeUtility.Now));
                    }
                }
                return pageList;
            }
        }        
        #endregion
    }
}
