/*
 * Provides a single data-access service for SiteOption entities and keeps the shared
 * SiteOptionsCollection in step with saves. The first read of Instance creates the service and
 * registers it as Factory<SiteOption>.Current; that registration happens on the first read, not
 * when the type loads.
 */
using System;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Static;
using norteNia.Core.EventArguments;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Service.SiteOptions
{
    public class SiteOptionService : Factory<SiteOption>
    {
        private static readonly object syncRoot = new object();

        private static SiteOptionService instance;

        public static SiteOptionService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new SiteOptionService();
                        Factory<SiteOption>.Current = instance;
                    }

                    return instance;
                }
            }
        }

        private SiteOptionService()
            : base()
        {
            this.EntitySaved += new EventHandler<EventArgs<SiteOption>>(SiteOptionFactory_EntitySaved);
        }

        private static void SiteOptionFactory_EntitySaved(object sender, EventArgs<SiteOption> e)
        {
            // Options without an ID are not written into the collection.
            if (e.Item.SiteOptionID.HasValue)
            {
                SiteOptionsCollection.Instance[e.Item.SiteOptionID] = e.Item;
            }
        }
    }
}
