namespace Core.Web.Objects.Payment
{
    using System.Collections.Generic;
    using Core.DBO.Entity.Delivery;
    using Core.DBO.Entity.Orders;
    using norteNia.BLL.Payment;
    using GCheckout.Checkout;

    /// <summary>
    /// Builds the Google Checkout request for the basket's order; the builder is taken from the
    /// IoC container, so a site can register the one of its country.
    /// </summary>
    public interface IGoogleCheckoutRequestBuilder
    {
        CheckoutShoppingCartRequest BuildRequest(PaymentOrder order);

        void AddItems(CheckoutShoppingCartRequest request, IEnumerable<IOrderItem> items);

        void AddDiscount(CheckoutShoppingCartRequest request, decimal discountAmount);

        void AddDeliveries(CheckoutShoppingCartRequest request, ICollection<DeliveryCharge> deliveries);

        void AddTaxRules(CheckoutShoppingCartRequest request);

        void AddMerchantInfo(CheckoutShoppingCartRequest request, string key, string value);
    }
}
