/*
 * Shared collection of ModificationType entries, the same type as LogRecord.ModificationType. An
 * instance exists from first use of the class. Swapping it and reading it are both guarded by
 * syncRoot.
 */
using norteNia.DAL.Common;
using Core.DBO.Entity.Logging;

namespace Core.DBO.Static
{
    public class ModificationTypeCollection : StaticEntityCollection<ModificationType>
    {
        protected static readonly object syncRoot = new object();
        private static ModificationTypeCollection instance = new ModificationTypeCollection();

        #region Static Properties

        public static ModificationTypeCollection Instance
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
    }
}
