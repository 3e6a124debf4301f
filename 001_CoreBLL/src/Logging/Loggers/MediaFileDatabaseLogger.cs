/*
 * Attaches the shared database change logging to MediaFile entities, as
 * LoggableEntityTypes.MediaFile.
 */
namespace Core.BLL.Logging.Loggers {
    using Core.DBO.Entity.Media;
    using Core.DBO.Static;

    public class MediaFileDatabaseLogger : DatabaseEntityLogger<MediaFile> {
        public MediaFileDatabaseLogger() : base(LoggableEntityTypes.MediaFile) {}
    }
}
