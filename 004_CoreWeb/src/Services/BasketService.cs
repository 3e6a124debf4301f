using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using norteNia.BLL.Payment;

using Core.Web.Objects.Utility;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Shopping.ProductKits;
using Core.Web.Objects.Upload;

using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Web;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Service.GiftVouchers;
using Core.Web.Services.DTO;

using norteNia.Core.Utilities;
using norteNia.Core.Config.Constants;
using ConstantsWeb = Core.Web.Constants;



namespace Core.Web.Services
{
	/// <summary>
	/// Represents the HTTP handler functionality for the Basket related AJAX calls.
	/// </summary>
	public class BasketService : CoreHttpService, IRequiresSessionState
	{
		#region Constants

		/// <summary>
		/// Specifies whether the handler can be reused
		/// </summary>
		private const bool isReusable = true;

		/// <summary>
		/// Specifies type of operation to retrieve basket content
		/// </summary>
		public const string GetContentRequest = "GetContent";
		/// <summary>
		/// Specifies type of operation to retrieve basket detailed items
		/// </summary>
		public const string GetDetailedContentRequest = "GetDetailedContent";
		/// <summary>
		/// Specifies type of operation for buying product
		/// </summary>
		public const string AddProductRequest = "AddProduct";

		/// <summary>
		/// Specifies type of operation to retrieve orderr item assosisated with order
		/// </summary>
		public const string GetOrderItemRequest = "GetOrderItem";

		/// <summary>
		/// Specifies type of operation to check whether product bye ebles
		/// </summary>
		public const string BuyEnableRequest = "BuyEnable";
		/// <summary>
		/// Specifies the key for an identifier of a product
		/// </summary>
		public const string ProductIDParam = "productID";
		/// <summary>
		/// Specifies the key for a quantity of a product
		/// </summary>
		public const string QuantityParam = "quantity";

		
		#endregion

		#region Fields

		/// <summary>
		/// List of supported requests
		/// </summary>
		private readonly Dictionary<string, HttpRequestHandler> handlers = new Dictionary<string, HttpRequestHandler>();

		#endregion

		#region Constructors

		/// <summary>
		/// Inititalizes a new instance of the <see cref="BasketService"/> type.
		/// </summary>
		public BasketService()
			: base()
		{
			// Handlers are keyed by the request-name constants and all answer as JSON. Assigning
			// through the indexer means a repeated key replaces the earlier handler instead of
			// throwing.
			handlers[GetContentRequest] = new HttpRequestHandler(GetBasketContent, HttpResponseType.JSON);
			handlers[GetDetailedContentRequest] = new HttpRequestHandler(GetBasketDetailedContent, HttpResponseType.JSON);
			handlers[AddProductRequest] = new HttpRequestHandler(AddProduct, HttpResponseType.JSON);
			handlers[BuyEnableRequest] = new HttpRequestHandler(BuyEnabled, HttpResponseType.JSON);
			handlers[GetOrderItemRequest] = new HttpRequestHandler(GetOrderItem, HttpResponseType.JSON);
		}

		#endregion

		#region Properties

		/// <summary>
		/// When implemented in a derived class, gets collection of supported requests.
		/// </summary>
		/// <value>
		/// Collection of supported requests.
		/// </value>
		public override Dictionary<string, HttpRequestHandler> Handlers
		{
			get { return handlers; }
		}

		/// <summary>
		/// Gets a value indicating whether another request can use the <see cref="T:System.Web.IHttpHandler"/> instance.
		/// </summary>
		/// <value></value>
		/// <returns>true if the <see cref="T:System.Web.IHttpHandler"/> instance is reusable; otherwise, false.
		/// </returns>
		public override bool IsReusable
		{
			get { return isReusable;}
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Gets short information about basket on specified URL
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		private object GetBasketContent(HttpRequest request)
		{
			// The basket link is built from the referring page when the browser sent one.
			// Otherwise it falls back to the fixed basket URL.
			string basketUrl = (request.UrlReferrer != null) ? UrlBuilder.GetBasketUrl(request.UrlReferrer) : UrlBuilder.BasketUrl;

			// Count is the total quantity across all lines, not the number of lines. Two of one
			// product and one of another give 3.
			BasketContent basketContent = new BasketContent()
			{
				Count = BasketStorage.Instance.TotalItemsQuantity,
				TotalPrice = BasketStorage.Instance.GrandTotal,
				FormatedPrice = CurrencyHelper.UserMoney(BasketStorage.Instance.Total),
				BasketUrl = basketUrl,
				CheckoutUrl = UrlBuilder.ConfirmPersonalDetailsUrl
			};

			return basketContent;
		}

		/// <summary>
		/// Gets full information about basket items
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		private object GetBasketDetailedContent(HttpRequest request)
		{
			string basketUrl = (request.UrlReferrer != null) ? UrlBuilder.GetBasketUrl(request.UrlReferrer) : UrlBuilder.BasketUrl;
			List<DTO.OrderItem> itemsQuery = new List<DTO.OrderItem>();
			
			foreach(IOrderItem item in BasketStorage.Instance.OrderItems)
			{
				// Each basket line needs its product for the details and image links. Title is
				// formatted and cut to 20 characters, and the description has tags cut and is
				// shrunk to 50. The subtotal is price times quantity, so 4.50 × 3 is shown as
				// 13.50.
				Product product = ProductService.Instance.GetByID(item.ProductID);
				itemsQuery.Add(new DTO.OrderItem
				{
					Title = TextUtility.ShrinkText(TextUtility.FormatText(item.Title, 20), 20),
					Description = TextUtility.ShrinkText(TextUtility.CutTags(item.Description, 20), 50),
					Price = item.Price,
					Quantity = item.Quantity,
					FormatedPrice = CurrencyHelper.UserMoney(item.Price),
					FormatedSubtotalPrice = CurrencyHelper.UserMoney(item.Price * item.Quantity),
					DetailsUrl = UrlBuilder.GetProductDetailsUrl(product),
					ImageUrl = ProductImageDescriptor.Instance.GetListingImageUrl(product.ImageName)
				});
			}
			BasketDetailedContent basketDetailsedItems = new BasketDetailedContent
			{
				Count = BasketStorage.Instance.TotalItemsQuantity,
				TotalPrice = BasketStorage.Instance.Total,
				FormatedPrice = CurrencyHelper.UserMoney(BasketStorage.Instance.Total),
				BasketUrl = basketUrl,
				CheckoutUrl = UrlBuilder.ConfirmPersonalDetailsUrl,
				Items = itemsQuery.ToArray()
			};

			return basketDetailsedItems;
		}

		/// <summary>
		/// Check enable to buy specified product
		/// </summary>
		/// <param name="request"></param>
		/// <returns>True if can buy</returns>
		private object BuyEnabled(HttpRequest request)
		{
			// Returns a bare boolean rather than an ActionResult: true while at least one more
			// unit can be added. For limited stock, this counts what is already in the basket.
			int? productId = GetRequestIntParam(request, ProductIDParam);
			Product product = ProductService.Instance.GetByID(productId);

			ProductAvailability availability = ProductService.Instance.GetAvailability(product);
			int maxQuantity = GetMaxQuantity(availability, product);

			return maxQuantity > 0;
		}

		/// <summary>
		/// Adds product to basket
		/// </summary>
		/// <param name="request"></param>
		/// <returns>The instance of <see cref="ActionResult"/> specifying result of action</returns>
		private object AddProduct(HttpRequest request)
		{
			int? productID = GetRequestIntParam(request, ProductIDParam);
			// Quantity defaults to 0 when it is absent, so a missing quantity is rejected by the
			// check below. Zero and negative values are rejected as well.
			int quantity = GetRequestIntParam(request, QuantityParam, 0);

			// Check various conditions
			if (!productID.HasValue)
			{
				return new ActionResult(false, Config<ConstantsWeb.UI.UI>.Current.SpecifyProduct);
			}
			if (quantity <= 0)
			{
				return new ActionResult(false, Config<ConstantsWeb.UI.UI>.Current.SpecifyQuantity);
			}

			// Check whether product is part of kit
			KitAssembly assembly = (HttpContext.Current.Session[Config<ConstantsWeb.SessionKeys>.Current.CurrentKitAssembly] as KitAssembly);
			// A kit assembly held in session takes precedence. If its kit product matches the
			// requested ID, the kit is added, and the plain product lookup is never reached.
			if ((assembly != null) && (assembly.Kit.ProductID == productID))
			{
				return AddProductKit(assembly, quantity);
			}

			// Get product
			Product product = ProductService.Instance.GetByID(productID);
			if (product == null)
			{
				return new ActionResult(false, string.Format(Config<ConstantsWeb.UI.UI>.Current.ProductCouldNotBeFound, productID));
			}
			// Check whether product is a gift voucher
			if (product.IsGiftVoucher)
			{
				// Gift vouchers ignore the requested quantity; each call adds one voucher.
				return AddGiftVoucher(product);
			}

			// Otherwise add normal product
			return AddProduct(product, quantity);
		}

		/// <summary>
		/// Retrieves information about order item
		/// </summary>
		/// <param name="request">HTTP request</param>
		/// <returns>Order item</returns>
		private object GetOrderItem(HttpRequest request)
		{
			// Stays null unless the product exists and is already in the basket, so the caller
			// then receives null.
			DTO.OrderItem result = null;
			int? productId = GetRequestIntParam(request, ProductIDParam);

			Product product = ProductService.Instance.GetByID(productId);
			IOrderItem item = BasketStorage.Instance.GetOrderItem(productId);			
			
			if ((product != null) && (item != null))
			{
				// Quantity and subtotal are left at their defaults here, unlike the detailed
				// basket content.
				result = new DTO.OrderItem
				{
					Title = TextUtility.ShrinkText(TextUtility.FormatText(item.Title, 20), 20),
					Description = TextUtility.ShrinkText(TextUtility.CutTags(item.Description, 20), 50),
					Price = item.Price,
					FormatedPrice = CurrencyHelper.UserMoney(item.Price),
					DetailsUrl = UrlBuilder.GetProductDetailsUrl(product),
					ImageUrl = ProductImageDescriptor.Instance.GetListingImageUrl(product.ImageName)
				};
			}

			return result;
		}

		#endregion 

		#region Static methods

		/// <summary>
		/// Adds product to Basket and checks stock availability.
		/// </summary>
		/// <param name="product">The product.</param>
		/// <param name="quantity">The quantity.</param>
		private static ActionResult AddProduct(Product product, int quantity)
		{
			ProductAvailability availability = ProductService.Instance.GetAvailability(product);
			if ((product == null) || (availability == null))
			{
				return new ActionResult(false, Config<ConstantsWeb.UI.UI>.Current.SomeErrors);
			}

			// The number of further units that may be added. Zero or less means nothing can be
			// added.
			int maxQuantity = GetMaxQuantity(availability, product);
			if (maxQuantity <= 0)
			{
				return new ActionResult(false, Config<ConstantsWeb.UI.UI>.Current.ProductOutOfStock);
			}

			// A request equal to the remaining amount is accepted. Larger requests are rejected
			// whole rather than reduced, and the message reports the limit.
			if (maxQuantity >= quantity)
			{
				BasketStorage.Instance.AddProduct(product, quantity);
				return new ActionResult(true, Config<ConstantsWeb.UI.UI>.Current.ProductHasBeenAddedSuccessfully);
			}

			// Limited availability - may be
			return new ActionResult(false, string.Format(Config<ConstantsWeb.UI.UI>.Current.QuantityMustNotExceed, maxQuantity));
		}

		/// <summary>
		/// Adds the product kit
		/// </summary>
		/// <param name="assembly">Kit assembly</param>
		/// <param name="quantity">Quantity of products</param>
		/// <returns>Instance of action result</returns>
		private static ActionResult AddProductKit(KitAssembly assembly, int quantity)
		{
			// Kit limit is the assembly maximum minus the kit units already in the basket. For
			// example, a maximum of 5 with 3 in the basket leaves 2, so asking for 3 fails with a
			// limit of 2.
			int maxQuantity = assembly.MaxAvailableQuantity - BasketStorage.Instance.GetQuantity(assembly.Kit.ProductID);
			if (maxQuantity <= 0)
			{
				return new ActionResult(false, Config<ConstantsWeb.UI.UI>.Current.ProductOutOfStock);
			}

			if (maxQuantity >= quantity)
			{
				// The basket receives the result of Clone(), not the instance held in session.
				BasketStorage.Instance.AddKit(assembly.Clone() as KitAssembly, quantity);
				return new ActionResult(true, Config<ConstantsWeb.UI.UI>.Current.ProductHasBeenAddedSuccessfully);
			}

			// Limited availability - may be
			return new ActionResult(false, string.Format(Config<ConstantsWeb.UI.UI>.Current.QuantityMustNotExceed, maxQuantity));
		}

		/// <summary>
		/// Adds the gift voucher
		/// </summary>
		/// <param name="product"></param>
		/// <returns>Instance of action result</returns>
		private static ActionResult AddGiftVoucher(Product product)
		{
			GiftVoucher voucher = GiftVoucherService.Instance.GetGiftVoucher(product);
			if (voucher == null)
			{
				return new ActionResult(false, string.Format(Config<ConstantsWeb.UI.UI>.Current.GiftVoucherCouldNotBeFound, product.ProductID));
			}

			// A disabled voucher is reported as a failure, and nothing is added.
			if (voucher.Enabled)
			{
				BasketStorage.Instance.AddGiftVoucher(voucher);
				return new ActionResult(true, Config<ConstantsWeb.UI.UI>.Current.ProductHasBeenAddedSuccessfully); 
			}

			return new ActionResult(false, Config<ConstantsWeb.UI.UI>.Current.GiftVoucherDisabled);  
		}

		/// <summary>
		/// Gets the maximum quantity for specified product.
		/// </summary>
		/// <param name="availability">The availability.</param>
		/// <param name="product">The product.</param>
		/// <returns>Maximum quantity available for the specified product on the current moment.</returns>
		private static int GetMaxQuantity(ProductAvailability availability, Product product)
		{
			int maxQuantity;
			// Limited stock gives stock minus units already in the basket: 10 in stock with 4 in
			// the basket leaves 6. The result is zero or negative once the basket holds the whole
			// stock.
			if (availability.Limited)
			{
				int quantity = BasketStorage.Instance.GetQuantity(product);
				maxQuantity = availability.Quantity - quantity;
			}
			else
			{
				// Unlimited stock uses the configured cap on its own and does not subtract what
				// the basket already holds.
				maxQuantity = Config<ConstantsWeb.Constants>.Current.MaxProductQunatity;
			}

			return maxQuantity;
		}
		#endregion
	}

}
