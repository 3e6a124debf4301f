/*
 * Loads the hints shown for one module. A hint matches if it is tied to any site option belonging
 * to that module, or if it is tied to the module directly. The option IDs come from a subquery, so
 * the lookup runs as one query.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Helps;
using Core.DBO.Entity.SiteOptions;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;

using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;


namespace Core.DBO.Service.Helps
{
    public class SiteOptionHintService : Factory<SiteOptionHint>
    {
        private static readonly Object syncRoot = new Object();
        private static SiteOptionHintService instance;

        public static SiteOptionHintService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new SiteOptionHintService();

                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        protected SiteOptionHintService()
            : base()
        { 
        }


        public List<SiteOptionHint> GetHints(Int32 moduleID)
        {
            var siteOptionsQuery = new SelectQuery(true);
            // The subquery returns only SiteOptionID, which is the shape Expression.In below
            // expects.
            siteOptionsQuery.AddColumn("SiteOptionID");
            siteOptionsQuery.Where = Expression.Equal("Module.ModuleID", moduleID);
            siteOptionsQuery.Mapping = EntityInfo<SiteOption>.Current;

            // The Or admits hints reached through either route; a hint matching both is still one
            // row.
            return Current.GetItems(Expression.Or(Expression.In("SiteOption.SiteOptionID", siteOptionsQuery),
                                                  Expression.Equal("Module.ModuleID", moduleID)));
        }
    }
}
