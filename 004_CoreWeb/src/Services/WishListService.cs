/*
 * HttpService picks a handler from the Handlers dictionary by request name. The only one
 * registered is "Add", and it answers in JSON. The service needs session state to know the
 * signed-in user. Add looks up both the customer and the product, saves a new wish item only when
 * the product is not already on the list, and returns the list's size.
 */
namespace Core.Web.Services {
	using System.Collections.Generic;
	using System.Web;
	using System.Web.SessionState;

	using norteNia.BLL.Web;
	using norteNia.Core.Config.Constants;
	using norteNia.Core.Utilities;

	using Core.DBO.Entity.Customers;
	using Core.DBO.Entity.Products;
	using Core.DBO.Entity.WishList;
	using Core.DBO.Service.Customers;
	using Core.DBO.Service.Products;
	using Core.DBO.Service.WishList;

	using UI = Core.Web.Constants.UI.UI;

	/// <summary>
	/// Wish list handlers (UrlConstants.WishListServiceUrl): "Add" puts a product on the signed-in
	/// customer's wish list; the result's Data is the new size of the list.
	/// </summary>
	public class WishListService : HttpService, IRequiresSessionState {
		public const string AddRequest = "Add";
		public const string ProductIDParam = "productID";

		/// <summary>
		/// The dictionary is filled only in the constructor and only read afterwards, so it holds
		/// up when the reusable instance serves many requests.
		/// </summary>
		private readonly Dictionary<string, HttpRequestHandler> handlers = new Dictionary<string, HttpRequestHandler>();

		public WishListService() {
			handlers.Add(AddRequest, new HttpRequestHandler(Add, HttpResponseType.JSON));
		}

		public override bool IsReusable {
			get { return true; }
		}

		public override Dictionary<string, HttpRequestHandler> Handlers {
			get { return handlers; }
		}

		/// <summary>
		/// A product already on the list is not added twice.
		/// </summary>
		private object Add(HttpRequest request) {
			// The customer is null when nobody is signed in or the account has no customer. Either
			// a missing customer or a missing product gives the same SomeErrors result.
			Customer customer = CurrentUser != null ? CustomerService.Instance.GetCustomerByAccount(CurrentUser) : null;
			Product product = ProductService.Instance.GetByID(GetRequestIntParam(request, ProductIDParam));
			if (customer == null || product == null) {
				return new ActionResult(false, Config<UI>.Current.SomeErrors);
			}

			// For a duplicate, the save is skipped and the success result is still returned, so
			// the client sees the same answer and an unchanged size.
			if (!WishItemService.Instance.IsInWishList(customer, product)) {
				var wishItem = new WishItem { Customer = customer, Product = product, CreationDate = DateTimeUtility.Now };
				if (!wishItem.Save().IsSuccess) {
					return new ActionResult(false, Config<UI>.Current.SomeErrors);
				}
			}

			// Data is counted after the save. For example, a list of 3 items gives 4 after a new
			// product is added and stays 3 for a duplicate.
			return new ActionResult(true, Config<UI>.Current.ProductHasBeenAddedToWishList) { Data = WishItemService.Instance.GetWishListSize(customer) };
		}
	}
}
