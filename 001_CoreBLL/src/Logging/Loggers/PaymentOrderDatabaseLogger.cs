/*
 * Attaches the shared database change logging to PaymentOrder entities, logged under
 * LoggableEntityTypes.Order.
 */
namespace Core.BLL.Logging.Loggers {
    using Core.DBO.Entity.Orders;
    using Core.DBO.Static;

    public class PaymentOrderDatabaseLogger : DatabaseEntityLogger<PaymentOrder> {
        public PaymentOrderDatabaseLogger() : base(LoggableEntityTypes.Order) {}
    }
}
