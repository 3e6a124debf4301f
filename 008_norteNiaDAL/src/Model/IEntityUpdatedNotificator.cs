#region using

#endregion

namespace norteNia.DAL.Model
{
    /// <summary>
    /// Этот интерфейс необходим для того, чтобы уведомить общество о создании или изменении сущности в репозитории
    /// </summary>
    public interface IEntityUpdatedNotificator
    {
        /// <summary>
        /// Генерация сообщения о создании или изменении сущности
        /// </summary>
        void MakeNotification(string entityTypeName, string messageText);
    }
}
