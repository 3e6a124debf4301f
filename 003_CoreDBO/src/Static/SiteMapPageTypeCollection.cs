/*
 * Holds one process-wide SiteMapPageType collection behind a lock-guarded Instance;
 * SitemapPageTypeService refreshes entries already present here when a type is saved.
 */
using System;
using Core.DBO.Entity.SiteOptions;
using norteNia.DAL.Common;

namespace Core.DBO.Static
{
    public class SiteMapPageTypeCollection : StaticEntityCollection<SiteMapPageType>
    {
        private static SiteMapPageTypeCollection instance = new SiteMapPageTypeCollection();

        protected static readonly Object syncRoot = new Object();

        public static SiteMapPageTypeCollection Instance
        {
            get
            {
                lock (syncRoot)
                {
                    return instance;
                }
            }
            // The setter lets the whole collection be swapped; the lock covers only that
            // assignment.
            set
            {
                lock (syncRoot)
                {
                    instance = value;
                }
            }
        }

        public SiteMapPageTypeCollection()
            : base()
        { }
    }
}
