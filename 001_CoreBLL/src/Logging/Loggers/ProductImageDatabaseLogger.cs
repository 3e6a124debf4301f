/*
 * Attaches the shared database change logging to ProductImage entities, as
 * LoggableEntityTypes.ProductImage.
 */
namespace Core.BLL.Logging.Loggers {
    using Core.DBO.Entity.Products;
    using Core.DBO.Static;

    public class ProductImageDatabaseLogger : DatabaseEntityLogger<ProductImage> {
        public ProductImageDatabaseLogger() : base(LoggableEntityTypes.ProductImage) {}
    }
}
