/*
 * Shared, replaceable collection of RateUpdateType entries, with every read and write of the
 * instance under syncRoot. It also has two shortcut properties that look up entries by fixed keys.
 */
using Core.DBO.Entity.Currencies;
using Core.DBO.Entity.Delivery;
using Core.DBO.Entity.Security;
using norteNia.DAL.Common;

namespace Core.DBO.Static
{
    public class RateUpdateTypesCollection : StaticEntityCollection<RateUpdateType>
    {
        private static RateUpdateTypesCollection instance = new RateUpdateTypesCollection();
        protected static readonly object syncRoot = new object();

        #region Static Properties

        public static RateUpdateTypesCollection Instance
        {
            get
            {
                lock (syncRoot)
                {
                    return instance;
                }
            }
            set
            {
                lock (syncRoot)
                {
                    instance = value;
                }
            }
        }

        #endregion Static Properties

        /// <summary>
        /// Manual reads key 2 and Automatic reads key 1 through the inherited indexer. They work on
        /// this instance, not on Instance.
        /// </summary>
        public RateUpdateType Manual
        {
            get { return this[2]; }
        }

        public RateUpdateType Automatic
        {
            get { return this[1]; }
        }

    }
}
