using Core.DBO.Entity.Orders;

namespace Core.Web.Objects.Shopping
{
    /// <summary>
    /// Carries out what a change of an order's status brings about.
    /// </summary>
    public interface IOrderDispatcher
    {
        void DispatchOrder(PaymentOrder paymentOrder);

        void CancelOrder(PaymentOrder paymentOrder);

        void PendOrder(PaymentOrder paymentOrder);

        void UnconfirmOrder(PaymentOrder paymentOrder);
    }
}
