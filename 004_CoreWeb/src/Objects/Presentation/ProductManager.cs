/*
 * Reads product, category and review-page values from user-friendly URLs, and turns a category's
 * ancestors into a top-down list. Each URL helper splits the URL on its own, using the first
 * character of the configured separator. Segment 1 is the product ID. Segment 2 is a category ID
 * unless it carries the review or variant prefix. Segments 2 to 4 are scanned for a review page.
 */
using System;
using System.Collections.Generic;

using Core.DBO.Entity.Products;
using Core.DBO.Entity.Categories;

using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Presentation
{
    public static class ProductManager
    {
        /// <summary>
        /// Gets the product by URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns></returns>
        public static Product GetProductByUrl(string url)
        {
            // Only the first character of UserFriendlyParamSeparator is used and segment 0 is
            // ignored, so a URL with no separator yields null.
            string[] pieces = url.Split(Config<Constants.UrlConstants>.Current.UserFriendlyParamSeparator[0]);
            if (pieces.Length > 1)
                return Factory<Product>.Current.GetByID(pieces[1]);
            return null;
        }

        /// <summary>
        /// Gets the category by URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns></returns>
        public static Category GetCategoryByUrl(string url)
        {
            string[] pieces = url.Split(Config<Constants.UrlConstants>.Current.UserFriendlyParamSeparator[0]);
            // A segment 2 that starts with the review-page or variant prefix is not treated as a
            // category, so null is returned for it.
            if (pieces.Length > 2)
                if (!pieces[2].StartsWith(Config<Constants.UrlConstants>.Current.ReviewPagePrefix) &&
                    !pieces[2].StartsWith(Config<Constants.UrlConstants>.Current.ProductVariantIDPrefix))
                    return Factory<Category>.Current.GetByID(pieces[2]);
            return null;
        }
        
        /// <summary>
        /// Gets the review page.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns></returns>
        public static string GetReviewPageByUrl(string url)
        {
            string[] pieces = url.Split(Config<Constants.UrlConstants>.Current.UserFriendlyParamSeparator[0]);
            // Segments 2, 3 and 4 are checked in that order. Substring(1) drops one leading
            // character, so if the prefix were 'p', a segment 'p3' would give '3'.
            for (int i = 2; i <= 4; i++)
                if (pieces.Length > i)
                    if (pieces[i].StartsWith(Config<Constants.UrlConstants>.Current.ReviewPagePrefix))
                        return pieces[i].Substring(1);
            // "0" is returned when none of segments 2 to 4 carries the review-page prefix.
            return "0";
        }

        /// <summary>
        /// Gets the category list.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <returns></returns>
        public static List<Category> GetCategoryList(Category category)
        {
            List<Category> categories = CategoryManager.GetParentCategories(category);
            // Reverses, in place, the list that GetParentCategories returned, before handing it
            // back.
            categories.Reverse();
            return categories;
        }
    }
}
