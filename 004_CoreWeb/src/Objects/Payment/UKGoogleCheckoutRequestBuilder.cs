namespace Core.Web.Objects.Payment
{
	using Core.DBO.Entity.Orders;

	using norteNia.BLL.Payment;
	using norteNia.Core.Currency;

	using GCheckout.Checkout;

	/// <summary>
	/// Google Checkout builder that adds one world-area tax rule, using the configured rate and
	/// shipping-taxed flag.
	/// </summary>
	public class UKGoogleCheckoutRequestBuilder : GoogleCheckoutRequestBuilder
	{
		public override void AddTaxRules(CheckoutShoppingCartRequest request)
		{
			request.AddWorldAreaTaxRule(Config.TaxCountryRate, Config.ShippingTaxed);
		}
	}
}
