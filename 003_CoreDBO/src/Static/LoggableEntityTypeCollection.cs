/*
 * Shared collection of LoggableEntityType entries, the same type as LogRecord.EntityType. It is
 * created when the class is first used. Reading and replacing the instance are each done under
 * syncRoot.
 */
using norteNia.DAL.Common;
using Core.DBO.Entity.Logging;

namespace Core.DBO.Static
{
    public class LoggableEntityTypeCollection : StaticEntityCollection<LoggableEntityType>
    {
        protected static readonly object syncRoot = new object();
        private static LoggableEntityTypeCollection instance = new LoggableEntityTypeCollection();

        #region Static Properties

        public static LoggableEntityTypeCollection Instance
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
