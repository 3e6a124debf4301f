/*
 * Attaches the shared database change logging to ContentPage entities, as
 * LoggableEntityTypes.ContentPage.
 */
namespace Core.BLL.Logging.Loggers {
    using Core.DBO.Entity.Content;
    using Core.DBO.Static;

    public class ContentPageDatabaseLogger : DatabaseEntityLogger<ContentPage> {
        public ContentPageDatabaseLogger()
            : base(LoggableEntityTypes.ContentPage) {}
    }
}
