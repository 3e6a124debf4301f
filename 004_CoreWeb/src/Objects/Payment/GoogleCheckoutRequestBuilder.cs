/*
 * Builds a Google Checkout shopping-cart request for a payment order. BuildRequest creates the
 * request from global merchant settings, then AddItems, AddDiscount, AddDeliveries and
 * AddMerchantInfo add lines, shipping methods and private data to it, while subclasses supply tax
 * rules through AddTaxRules. Every item, discount and delivery amount passes through ConvertPrice,
 * which converts from the system currency to the configured checkout currency only when their
 * codes differ. The currencies, the currency helper and the conversion decision are each computed
 * on first use and then cached for the life of the builder instance.
 */
namespace Core.Web.Objects.Payment
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;

	using Core.DBO.Entity.Delivery;
	using Core.DBO.Entity.Orders;
	using Core.DBO.Entity.Products;
	using Core.DBO.Service.Currencies;
	using Core.DBO.Static;

	using norteNia.BLL.Payment;
	using norteNia.Core.Commands;
	using norteNia.Core.Commands.CheckCommands;
	using norteNia.Core.Config.Constants;
	using norteNia.Core.Currency;
	using norteNia.Core.Logging;
	using norteNia.Core.Utilities;
	using norteNia.DAL.BusinessObjects;
	using norteNia.DAL.Queries;
	using norteNia.DAL.Queries.Expressions;
	using norteNia.Integration.Payments;

	using GCheckout.Checkout;

	public abstract class GoogleCheckoutRequestBuilder : IGoogleCheckoutRequestBuilder
	{
		/// <summary>
		/// Holds a single zero-rate world-area rule and is attached to items whose price already
		/// includes VAT, so no further tax is added to them.
		/// </summary>
		protected AlternateTaxTable noTaxTable;

		private ICurrencyInfo defaultCurrency;
		private ICurrencyInfo googleCurrency;
		private CurrencyHelper currencyHelper;
		/// <summary>
		/// Stays null until ShouldConvertCurrencies is first read, then keeps that answer.
		/// </summary>
		private bool? shouldConvertCurrencies;

		public abstract void AddTaxRules(CheckoutShoppingCartRequest request);

		protected PaymentConfig Config
		{
			get 
			{
				return Config<PaymentConfig>.Current;
			}
		}

		public ICurrencyInfo GoogleCheckoutCurrency
		{
			get
			{
				if (googleCurrency == null)
				{
					googleCurrency = GetGoogleCheckoutCurrency();
				}
				return googleCurrency;
			}
		}

		public ICurrencyInfo DefaultCurrency
		{
			get
			{
				if (defaultCurrency == null)
				{
					defaultCurrency = CurrencyHelper.CurrencyProvider.GetSystemCurrency();
				}

				return defaultCurrency;
			}
		}

		public CurrencyHelper CurrencyHelper
		{
			get
			{
				if (currencyHelper == null)
				{
					currencyHelper = new CurrencyHelper();
					// The check runs only while the helper is being created for the first time.
					if (currencyHelper.CurrencyProvider == null
						|| currencyHelper.CurrencyConverter == null)
					{
						throw new CustomException("Currency provider or currency converter is null. Google checkout request builder can not continue operation.");
					}
				}

				return currencyHelper;
			}
		}

		public bool ShouldConvertCurrencies
		{
			get
			{
				if (!shouldConvertCurrencies.HasValue)
				{
					// For example, system currency GBP and checkout currency USD give true; with
					// no checkout currency configured both resolve to the system currency and this
					// gives false.
					shouldConvertCurrencies = !DefaultCurrency.CurrencyCode.Equals(GoogleCheckoutCurrency.CurrencyCode);
				}

				return shouldConvertCurrencies.Value;
			}
		}
		
		protected GoogleCheckoutRequestBuilder()
		{
			noTaxTable = new AlternateTaxTable("No Tax");
			noTaxTable.AddWorldAreaTaxRule(0);
		}

		public virtual CheckoutShoppingCartRequest BuildRequest(PaymentOrder order)
		{
			// The environment is Sandbox when the payment URL contains "sandbox" in any letter
			// case, otherwise Production, and the cart is priced in the checkout currency's code.
			var request = new CheckoutShoppingCartRequest(
				GlobalSettingsCollection.Instance.GcheckoutMerchantIDValue, 
				GlobalSettingsCollection.Instance.GcheckoutMerchantKeyValue, 
				GlobalSettingsCollection.Instance.GetStringValue(GlobalSettings.GcheckoutPaymentUrl).IndexOf("sandbox", StringComparison.OrdinalIgnoreCase) >= 0
					? GCheckout.EnvironmentType.Sandbox
					: GCheckout.EnvironmentType.Production,
				GoogleCheckoutCurrency.CurrencyCode,
				GlobalSettingsCollection.Instance.GoogleCheckoutBasketExpirationMinutesValue);

			return request;
		}

		public virtual void AddItems(CheckoutShoppingCartRequest request, IEnumerable<IOrderItem> items)
		{
			// Loads all the items' products in one query so that each item's VAT flag can be
			// looked up.
			var relatedProducts = GetProductsByIDs(items);

			foreach(var item in items)
			{
				// Every item's product ID must be among the loaded products, otherwise the
				// dictionary indexer throws.
				var vatProduct = relatedProducts[item.ProductID];
				// A product with no IncludeVAT value counts as not VAT-inclusive, so its item is
				// added without the no-tax table.
				var vatIncluded = vatProduct != null && vatProduct.IncludeVAT.HasValue
					? vatProduct.IncludeVAT.Value
					: false;

				var description = TextUtility.StripTags(item.Description);
				if (vatIncluded)
				{
					request.AddItem(item.Title, description, ConvertPrice(item.Price), item.Quantity, noTaxTable);
				}
				else
				{
					request.AddItem(item.Title, description, ConvertPrice(item.Price), item.Quantity);
				}
			}
		}

		public virtual void AddDiscount(CheckoutShoppingCartRequest request, decimal discountAmount)
		{
			// Zero or negative amounts add nothing; a positive amount becomes one line of quantity
			// 1 with a negative converted price.
			if (discountAmount > 0)
			{
				request.AddItem(Config.Discount, Config.Discount, -ConvertPrice(discountAmount), 1);
			}
		}

		public virtual void AddDeliveries(CheckoutShoppingCartRequest request, ICollection<DeliveryCharge> deliveries)
		{
			// An empty collection adds no shipping methods; each delivery becomes a flat-rate
			// method allowed in every world area, and a delivery whose Price has no value throws.
			if (deliveries.Count > 0)
			{
				ShippingRestrictions shippingRestrictions = new ShippingRestrictions();
				shippingRestrictions.AddAllowedWorldArea();

				foreach (DeliveryCharge delivery in deliveries)
				{
					request.AddFlatRateShippingMethod(
						delivery.MethodName,
						ConvertPrice(delivery.Price.Value),
						shippingRestrictions);
				}
			}
		}

		public void AddMerchantInfo(CheckoutShoppingCartRequest request, string key, string value)
		{
			// The document only creates the element; the key must be a valid XML element name or
			// CreateElement throws.
			var doc = new XmlDocument();
			var node = doc.CreateElement(key);
			node.InnerText = value;
			request.AddMerchantPrivateDataNode(node);
		}

		private Dictionary<int?, Product> GetProductsByIDs(IEnumerable<IOrderItem> items)
		{
			var productIds = GetProductIDs(items);
			var products = Factory<Product>.Current.GetItems(Expression.In("ProductID", productIds));

			var result = new Dictionary<int?, Product>(products.Count);
			foreach (var product in products)
			{
				// Indexer assignment means a repeated product ID keeps the last product rather
				// than throwing.
				result[product.ProductID] = product;
			}

			return result;
		}

		private IEnumerable<int?> GetProductIDs(IEnumerable<IOrderItem> items)
		{
			var allProductsIds = items.Select(item => item.ProductID);

			return allProductsIds;
		}

		private ICurrencyInfo GetGoogleCheckoutCurrency()
		{
			var currencyID = GlobalSettingsCollection.Instance.GcheckoutCurrencyIDValue;
			// Falls back to the system currency when no checkout currency ID is set or the lookup
			// finds nothing.
			if (!currencyID.HasValue)
			{
				return DefaultCurrency;
			}
			
			var currency = CurrencyService.Instance.GetByID(currencyID);
			return currency ?? DefaultCurrency;
		}

		private decimal ConvertPrice(decimal price)
		{
			// Prices pass through unchanged when the currencies match; otherwise a missing
			// conversion rate stops the build with an exception.
			if (!ShouldConvertCurrencies)
			{
				return price;
			}
			else if (!CurrencyHelper.IsConvertable(DefaultCurrency, GoogleCheckoutCurrency))
			{
				throw new CustomException("No conversion rate from the default system currency to the google checkout currency was provided, so the google checkout payment can not be completed.");
			}

			return CurrencyHelper.Convert(price, DefaultCurrency, GoogleCheckoutCurrency);
		}
	}
}
