using System;
using norteNia.Core.EventArguments;
using norteNia.DAL.BusinessObjects;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Интерфейс для объекта доступа к данным от лица ASP.NET сессии
    /// </summary>
    /// <typeparam name="T">тип доступных данных</typeparam>
    public interface IEntityBean<T>
        where T : class, IBusinessObject, new()
    {
        T CurrentItem { get; set; }

        void AddCurrentItemChangedHandler(EventHandler<EventArgs<T>> handler);
        void RemoveCurrentItemChangedHandler(EventHandler<EventArgs<T>> handler);
        /// <summary>
        /// Raises the current-item change notification to the handlers added above; the interface
        /// does not say whether setting CurrentItem raises it too.
        /// </summary>
        void FireCurrentItemChangedEvent();
    }
}
