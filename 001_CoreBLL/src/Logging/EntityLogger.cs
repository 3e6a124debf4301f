/*
 * Broadcasts entity changes to every IEntityChangeListener registered in the IoC container. The
 * list is resolved once, when the class is first used, and the listeners' results are discarded.
 */
namespace Core.BLL.Logging {
    using System.Collections.Generic;

    using Core.DBO.Static;

    using norteNia.Core.Extension;
    using norteNia.Core.IoC;
    using norteNia.DAL.BusinessObjects;

    public static class EntityLogger {
        private static readonly IEnumerable<IEntityChangeListener> listeners = IoC.ResolveAll<IEntityChangeListener>();

        public static void Notify(IBusinessObject item, ModificationTypes modificationType) {
            listeners.ForEach(listener => listener.Notify(item, modificationType));
        }
    }
}
