/*
 * Attaches the shared database change logging to Customer entities, as
 * LoggableEntityTypes.Customer.
 */
namespace Core.BLL.Logging.Loggers {
    using Core.DBO.Entity.Customers;
    using Core.DBO.Static;

    public class CustomerDatabaseLogger : DatabaseEntityLogger<Customer> {
        public CustomerDatabaseLogger() : base(LoggableEntityTypes.Customer) {}
    }
}
