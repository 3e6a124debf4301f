/*
 * Builds the criterion for listing media categories one level of the tree at a time, through the
 * single shared service instance.
 */
using System;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Media;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries;
using norteNia.DAL.MetaData;

namespace Core.DBO.Service.Media
{
    public class MediaCategoryService : Factory<MediaCategory>
    {
        private static MediaCategoryService instance;
        private static readonly object syncRoot = new Object();

        public static MediaCategoryService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new MediaCategoryService();
                        MediaCategoryService.Current = instance;
                    }
                    return instance;
                }
            }
        }


        public ICriterion BuildSubCategoriesCondition(MediaCategory category)
        {
            // A category yields only its direct children, not deeper descendants. Null yields the
            // top-level categories, those with no parent.
            if (category != null)
                return Expression.Equal("Parent.MediaCategoryID", category.MediaCategoryID);
            return Expression.Equal("Parent.MediaCategoryID", (IValueableExpression)null);
        }
    }
}
