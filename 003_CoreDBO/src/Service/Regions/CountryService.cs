/*
 * Provides the shared Country data service, created under a lock on first read and registered as
 * Factory<Country>.Current at that point.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using Core.DBO.Entity.Regions;

namespace Core.DBO.Service.Regions
{
    public class CountryService : Factory<Country>
    {
        private static readonly object syncRoot = new object();
        private static CountryService instance;

        public static CountryService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new CountryService();
                        Factory<Country>.Current = instance;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Limits search to the Name column; each read returns a new array.
        /// </summary>
        public override string[] SearchColumns
        {
            get
            {
                return new[] { "Name" };
            }
        }
    }
}
