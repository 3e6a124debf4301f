using System.Collections.Generic;
using System.Web;
using Core.BLL.Comparing;

using DBOService = Core.DBO.Service;
using norteNia.Core.IoC;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Web;
using Core.DBO.Entity.Products;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Services
{
	/// <summary>
	/// Represents the HTTP handler functionality for the Compare in AJAX calls.
	/// </summary>
	public class CompareService : HttpService, System.Web.SessionState.IRequiresSessionState
	{
		#region Constants

		/// <summary>
		/// Specifies whether the handler can be reused
		/// </summary>
		private const bool isReusable = true;

		/// <summary>
		/// Specifies the key for adding product to compare list
		/// </summary>
		public const string AddToCompareRequest = "AddToCompare";
		/// <summary>
		/// Specifies the key for removing product from compare list
		/// </summary>
		public const string RemoveFromCompareRequest = "RemoveFromCompare";

		/// <summary>
		/// Specifies the key for a product's identifier parameter
		/// </summary>
		public const string ProductIDParam = "productID";
		#endregion 

		#region Fields

		/// <summary>
		/// List of supported requests
		/// </summary>
		private readonly Dictionary<string, HttpRequestHandler> handlers = new Dictionary<string, HttpRequestHandler>();

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes the instance of <see cref="CompareService"/> type
		/// </summary>
		public CompareService()
			: base()
		{
			handlers[AddToCompareRequest] = new HttpRequestHandler(AddToCompareHandler, HttpResponseType.JSON);
			handlers[RemoveFromCompareRequest] = new HttpRequestHandler(RemoveFromCompareHandler, HttpResponseType.JSON);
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
			get { return isReusable; }
		}

		#endregion 

		#region Methods

		/// <summary>
		/// Add product to the compare list.
		/// </summary>
		/// <param name="request">HTTP request</param>
		/// <returns>Instance of <see cref="ActionResult"/></returns>
		private object AddToCompareHandler(HttpRequest request)
		{
			// Without a product ID the request fails before any lookup; the product must also
			// exist before the compare list is touched.
			int? productID = GetRequestIntParam(request, ProductIDParam);

			if (!productID.HasValue)
			{
				return new ActionResult(false, Config<Constants.UI.UI>.Current.SpecifyProduct);
			}

			Product product = DBOService.Products.ProductService.Instance.GetByID(productID);

			if (product == null)
			{
				return new ActionResult(false, string.Format(Config<Constants.UI.UI>.Current.ProductCouldNotBeFound, productID));
			}

			// The compare list service is resolved from the container on every call. Its success
			// flag is passed through with an empty message, so the client gets no text either way.
			ProductCompareRequest service = IoC.Resolve<ProductCompareRequest>();
			bool result = service.Add(product);

			return new ActionResult(result, string.Empty);
		}

		/// <summary>
		/// Removes product to the compare list.
		/// </summary>
		/// <param name="request">HTTP request</param>
		/// <returns>Instance of <see cref="ActionResult"/></returns>
		private object RemoveFromCompareHandler(HttpRequest request)
		{
			int? productID = GetRequestIntParam(request, ProductIDParam);

			if (!productID.HasValue)
			{
				return new ActionResult(false, Config<Constants.UI.UI>.Current.SpecifyProduct);
			}

			Product product = DBOService.Products.ProductService.Instance.GetByID(productID);

			if (product == null)
			{
				return new ActionResult(false, string.Format(Config<Constants.UI.UI>.Current.ProductCouldNotBeFound, productID));
			}

			ProductCompareRequest service = IoC.Resolve<ProductCompareRequest>();
			// Same contract as adding: the flag from Remove is passed on with an empty message.
			bool result = service.Remove(product);

			return new ActionResult(result, string.Empty);
		}
		#endregion 
	}
}
