using System;
using System.Collections.Generic;
using Core.DBO.Entity.Content;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.EventArguments;

namespace Core.DBO.Service.Content
{
    /// <summary>
    /// Service for content pages; it keeps one shared instance and updates the search index on save
    /// and delete.
    /// </summary>
    public class ContentPageService : CoreDataService<ContentPage>
    {
        private static readonly object syncRoot = new object();

        private static volatile ContentPageService instance;
        /// <summary>
        /// Creates the single instance on first access and registers it as
        /// Factory&lt;ContentPage&gt;.Current, under a lock.
        /// </summary>
        public static ContentPageService Instance {
            get {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new ContentPageService();
                        Factory<ContentPage>.Current = instance;

                    }
                    return instance;
                }
            }
        }
       
        /// <summary>
        /// Handlers attach once in the private constructor, so the index update runs once for each
        /// save or delete.
        /// </summary>
        private ContentPageService(): base()   {
            EntitySaved += new EventHandler<norteNia.Core.EventArguments.EventArgs<ContentPage>>(ContentPageSavedHandler);
            EntityDeleted += new EventHandler<norteNia.Core.EventArguments.EventArgs<ContentPage>>(ContentPageDeletedHandler);
        }

        private void ContentPageSavedHandler(object sender, norteNia.Core.EventArguments.EventArgs<ContentPage> e) {
            UpdateIndex(e.Item);
        }

        private void ContentPageDeletedHandler(object sender, norteNia.Core.EventArguments.EventArgs<ContentPage> e) {
            RemoveIndex(e.Item);
        }

        /// <summary>
        /// Gets list of non root content pages.
        /// </summary>
        /// <returns>List of content pages.</returns>
        public List<ContentPage> GetNonRootContentPages() {
            SelectQuery query = new SelectQuery();
            // A page with a parent is one whose parent is neither null nor 0; both values mean
            // "root".
            query.Where = Expression.NotEqual("ParentContentPage", null).And(Expression.NotEqual("ParentContentPage", 0));

            return Current.GetItems(query);
        }

        /// <summary>
        /// Gets list of content pages that have no parent.
        /// </summary>
        /// <returns>List of content pages.</returns>
        public List<ContentPage> GetRootContentPages() {
            SelectQuery query = new SelectQuery();
            query.Where = Expression.Equal("ParentContentPage", null).Or(Expression.Equal("ParentContentPage", 0));

            return Current.GetItems(query);
        }

        /// <summary>
        /// Gets list of subpages.
        /// </summary>
        /// <param name="contentPageID">Content page ID.</param>
        /// <returns>List of content pages.</returns>
        public List<ContentPage> GetSubPages(int? contentPageID) {
            SelectQuery query = new SelectQuery();
            // Matches on the parent ID, so a null contentPageID finds only pages whose parent is
            // null, not 0.
            query.Where = Expression.Equal("ParentContentPage.ContentPageID", contentPageID);
  
            return Current.GetItems(query);
        }

        /// <summary>
        /// Gets content page by url.
        /// </summary>
        /// <param name="url">Url for search.</param>
        /// <returns>Content page.</returns>
        public ContentPage GetByUrl(string url) {
            return GetUniqueResult(Expression.Equal("Url", url));
        }

        /// <summary>
        /// GetUniqueResult expects Reference to match at most one page.
        /// </summary>
        public ContentPage GetByReference(int reference) {
            return GetUniqueResult(Expression.Equal("Reference", reference));
        }

        /// <summary>
        /// Gets criterion for undeletable root pages.
        /// </summary>
        /// <returns>Criterion.</returns>
        public ICriterion GetUndeletableRootPagesCriterion() {
            // Root pages marked as not deletable; GetDeletableOrNotRootPagesCriterion is its
            // complement.
            return GetRootPagesCriterion().And(Expression.Equal("CanBeDeleted", false));
        }

        /// <summary>
        /// Gets criterion for deletable or not root pages.
        /// </summary>
        /// <returns>Criterion.</returns>
        public ICriterion GetDeletableOrNotRootPagesCriterion() {
            // Pages with a parent, or pages whose CanBeDeleted is not false, meaning everything
            // that GetUndeletableRootPagesCriterion leaves out.
            ICriterion criterion = Expression.NotEqual("ParentContentPage", null).And(Expression.NotEqual("ParentContentPage", 0));
            return criterion.Or(Expression.NotEqual("CanBeDeleted", false));
        }

        /// <summary>
        /// Gets criterion to get only root content pages.
        /// </summary>
        /// <returns>Criterion.</returns>
        public ICriterion GetRootPagesCriterion() {
            return Expression.Equal("ParentContentPage", null).Or(Expression.Equal("ParentContentPage", 0));
        }
    }
}
