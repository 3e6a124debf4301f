/*
 * Shared collection of DeliveryMethod entries. It is created when the class is first used and
 * replaceable through the setter. Each read and write is taken under syncRoot.
 */
using Core.DBO.Entity.Delivery;
using Core.DBO.Entity.Products;
using norteNia.DAL.Common;

namespace Core.DBO.Static
{
    public class DeliveryMethodCollection : StaticEntityCollection<DeliveryMethod>
    {
        protected static readonly object syncRoot = new object();
        private static DeliveryMethodCollection instance = new DeliveryMethodCollection();

        #region Static Properties

        public static DeliveryMethodCollection Instance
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
        /// Protected, so code outside the class hierarchy cannot create its own collection.
        /// </summary>
        protected DeliveryMethodCollection()
        {
        }
    }
}
