/*
 * Service for Town entities, reached through a lazily created, lock-guarded singleton that is also
 * published as Current. Its one query looks a town up by exact name.
 */
using Core.DBO.Entity.Regions;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.Regions
{
    public class TownService : Factory<Town>
    {
        private static readonly object syncRoot = new object();

        #region Static Fields

        private static TownService instance;

        #endregion Static Fields

        #region Static Properties

        public static TownService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new TownService();
                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        #endregion Static Properties

        protected TownService()
        {
        }

        #region Public Methods

        public Town GetByName(string name)
        {
            // Hands an equality criterion on Name to the inherited GetUniqueResult. Matching
            // therefore uses the stored name as given.
            return GetUniqueResult(Expression.Equal("Name", name));
        }

        #endregion Public Methods
    }
}
