/*
 * Provides a single data-access service for SiteMapPageType entities, created lazily on the first
 * read of Instance, which also registers it as Factory<SiteMapPageType>.Current.
 */
using Core.DBO.Entity.SiteOptions;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.EventArguments;
using Core.DBO.Static;

namespace Core.DBO.Service.SiteOptions
{
    public class SitemapPageTypeService : Factory<SiteMapPageType>
    {
        private static readonly object syncRoot = new object();

        private static SitemapPageTypeService instance;

        public static SitemapPageTypeService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new SitemapPageTypeService();
                        Factory<SiteMapPageType>.Current = instance;
                    }

                    return instance;
                }
            }
        }

        private SitemapPageTypeService()
        {
            // OnSaving is attached to EntitySaved, so it runs for entities that have been saved.
            EntitySaved += OnSaving;
        }

        private static void OnSaving(object sender, EventArgs<SiteMapPageType> e)
        {
            // Only types already in SiteMapPageTypeCollection are refreshed; a newly saved type is
            // not added, unlike SiteOptionService, which writes any item that has an ID.
            if (SiteMapPageTypeCollection.Instance.ContainsKey(e.Item.SitemapPageTypeID))
            {
                SiteMapPageTypeCollection.Instance[e.Item.SitemapPageTypeID] = e.Item;
            }
        }
    }
}
