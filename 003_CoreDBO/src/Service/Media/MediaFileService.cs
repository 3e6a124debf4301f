/*
 * Builds criteria for listing media files by category, where file membership lives in a separate
 * file-category link table. Files in a category are those linked to it, and root files are those
 * with no link at all. So a file linked to several categories shows under each of them and never
 * at the root.
 */
using System;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Media;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries;
using norteNia.DAL.MetaData;

namespace Core.DBO.Service.Media
{
    public class MediaFileService : Factory<MediaFile>
    {
        private static MediaFileService instance;
        private static readonly object syncRoot = new Object();

        public static MediaFileService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new MediaFileService();
                        MediaFileService.Current = instance;
                    }
                    return instance;
                }
            }
        }

        public ICriterion BuildFilesCondition(MediaCategory category)
        {
            // Null stands for the root, so it switches to the unlinked-files condition.
            if (category != null)
            {
                ICriterion criterion;
                SelectQuery query = new SelectQuery(true);
                query.Mapping = EntityInfo<MediaFileMediaCategory>.Current;
                query.AddColumn("File.MediaFileID");
                query.Where = Expression.Equal("Category.MediaCategoryID", category.MediaCategoryID);
                criterion = Expression.In("MediaFileID", query);
                return criterion;
            }
            return BuildRootFilesCondition();
        }
        public ICriterion BuildRootFilesCondition()
        {
            ICriterion criterion;
            SelectQuery query = new SelectQuery(true);
            query.Mapping = EntityInfo<MediaFileMediaCategory>.Current;
            query.AddColumn("File.MediaFileID");
            // Any link to any category removes a file from the root list, because the subquery has
            // no category filter.
            criterion = Expression.NotIn("MediaFileID", query);
            return criterion;
        }
    }
}
