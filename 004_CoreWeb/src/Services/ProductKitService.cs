/*
 * Handles an "Update" request that changes which product kit item is selected for one category of
 * the kit assembly kept in the user's session, and answers with JSON. The constructor registers
 * UpdateKit in the handler map that the Handlers override returns. UpdateKit checks both request
 * parameters and the session assembly before it searches. Each failure returns an ActionResult
 * with a configured message, while success returns the chosen item's formatted subtotal, price and
 * product URL.
 */
namespace Core.Web.Services {
	#region Usings

	using System.Collections.Generic;
	using System.Web;
	using System.Web.SessionState;

	using norteNia.BLL.Web;
	using norteNia.Core.Config.Constants;
	using norteNia.Core.Logging;

	using Core.DBO.Entity.ProductKits;
	using Core.Web.Constants;
	using Core.Web.Constants.UI;
	using Core.Web.Objects.Shopping.ProductKits;
	using Core.Web.Objects.Utility;

	#endregion

	/// <summary>
	/// Implements IRequiresSessionState so that ASP.NET loads session state, which UpdateKit needs
	/// to read the kit assembly.
	/// </summary>
	public class ProductKitService : CoreHttpService, IRequiresSessionState {

        #region Constants

		private const bool isReusable = true;

		public const string UpdateKitRequest = "Update";

		public const string Category = "category";
		public const string KitItem = "item";

        #endregion

		private readonly Dictionary<string, HttpRequestHandler> handlers = new Dictionary<string, HttpRequestHandler>();

		public ProductKitService() {
			handlers[UpdateKitRequest] = new HttpRequestHandler(
				UpdateKit, HttpResponseType.JSON);
		}

		public override Dictionary<string, HttpRequestHandler> Handlers {
			get {
				return handlers;
			}
		}

		public override bool IsReusable {
			get { return isReusable; }
		}

		private object UpdateKit(HttpRequest request) {
			int? categoryId = GetRequestIntParam(request, Category);
			if (categoryId == null) {
				return new ActionResult(false, Config<UI>.Current.SpecifyCategory);
			}

			int? kitItemId = GetRequestIntParam(request, KitItem);
			if (kitItemId == null) {
				return new ActionResult(false, Config<UI>.Current.SpecifyKitItem);
			}

			// The new selection is set on this session object itself; nothing is written back to
			// the session afterwards.
			var kitAssembly = HttpContext.Current.Session[Config<SessionKeys>.Current.CurrentKitAssembly] as KitAssembly;
			if (kitAssembly == null) {
				return new ActionResult(false, Config<UI>.Current.ThereAreNoKit);
			}

			Logger.LogFormat(log4net.Core.Level.Debug, "Update product kit assembly was called (categoryID = {0}, productKitItemID = {1}).", categoryId, kitItemId);

			// Both IDs must match. For example, category=3 and item=7 selects item 7 only within
			// an assembly entry whose category is 3. The first match ends the search, and an item
			// 7 under any other category is not considered.
			foreach (var assemblyItem in kitAssembly.Items) {
				if (assemblyItem.Category.CategoryID == categoryId) {
					foreach (ProductKitItem item in assemblyItem.Items) {
						if (item.ProductKitItemID == kitItemId) {
							assemblyItem.SelectedProductKitItem = item;

							Logger.LogFormat(log4net.Core.Level.Debug, "Update product kit assembly was updated successfully (categoryID = {0}, productKitItemID = {1}).", categoryId, kitItemId);

							return new {
								Subtotal = CurrencyHelper.UserMoney(item.SubTotal),
								Price = CurrencyHelper.UserMoney(item.Price),
								Url = UrlBuilder.GetProductDetailsUrl(item.Product),
							};
						}
					}
				}
			}

			Logger.LogFormat(log4net.Core.Level.Debug, "Product kit assembly item could not be found (categoryID = {0}, productKitItemID = {1}).", categoryId, kitItemId);

			return new ActionResult(false, Config<UI>.Current.KitItemCouldNotBeFound);
		}
	}
}
