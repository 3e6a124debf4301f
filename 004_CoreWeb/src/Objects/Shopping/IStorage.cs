using norteNia.BLL.Payment;

namespace Core.Web.Objects.Shopping
{
    /// <summary>
    /// The order being made and its grand total, as the payment pages read them.
    /// </summary>
    public interface IStorage
    {
        IOrder Order { get; }

        decimal GrandTotal { get; }
    }
}
