/*
 * An abstract BasePage whose subclasses must supply an IOrder through Order.
 */
using norteNia.BLL.Web;

namespace norteNia.BLL.Payment
{
    public abstract class PaymentPage : BasePage
    {
        public abstract IOrder Order { get; }
    }
}
