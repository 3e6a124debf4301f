/*
 * Attaches the shared database change logging to Category entities, as
 * LoggableEntityTypes.Category.
 */
namespace Core.BLL.Logging.Loggers {
    using Core.DBO.Entity.Categories;
    using Core.DBO.Static;

    public class CategoryDatabaseLogger : DatabaseEntityLogger<Category> {
        public CategoryDatabaseLogger()
            : base(LoggableEntityTypes.Category) {}
    }
}
