/*
 * Supplies the single shared query service for advertisement sources. It builds criteria for
 * sources not marked deleted and for one source by ID. It counts the customers that name a source
 * by handing a count query to the customer service.
 */
using System;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Customers;

namespace Core.DBO.Service.Customers
{
    public class AdvertisementSourceService : Factory<AdvertisementSource>
    {
        private static AdvertisementSourceService instance;
        private static readonly object syncRoot = new Object();

        public static AdvertisementSourceService Instance
        {
            get
            {
                // Every read takes the lock, so two threads cannot each build an instance. The
                // first caller also publishes the new instance as the base factory's Current.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new AdvertisementSourceService();
                        AdvertisementSourceService.Current = instance;
                    }
                    return instance;
                }
            }
        }

        public ICriterion GetAdvertisementSourceCondition()
        {
            return Expression.Equal("IsDeleted", false);
        }

        public ICriterion GetAdvertisementSourceByIDCondition(string id)
        {
            return Expression.Equal("AdvertisementSourceID", id);
        }

        public int GetCustomersCount(AdvertisementSource source)
        {
            ICriterion criterion = Expression.Equal("AdvertisementSource.AdvertisementSourceID", source.AdvertisementSourceID);
            return CustomerService.Instance.GetCount(criterion);
        }
    }
}
