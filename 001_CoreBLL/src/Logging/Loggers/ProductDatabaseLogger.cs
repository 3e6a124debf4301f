/*
 * Attaches the shared database change logging to Product entities, as LoggableEntityTypes.Product.
 */
namespace Core.BLL.Logging.Loggers {
    using Core.DBO.Entity.Products;
    using Core.DBO.Static;

    public class ProductDatabaseLogger : DatabaseEntityLogger<Product> {
         public ProductDatabaseLogger() : base(LoggableEntityTypes.Product) {}
    }
}
