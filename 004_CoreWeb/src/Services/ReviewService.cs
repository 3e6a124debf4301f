/*
 * Serves product review requests as JSON: a paged listing, a total count, fetching one review,
 * deleting, a blank review, a login check and saving. The constructor maps each request name to
 * its handler, and the Handlers override returns that map. Reads use Factory<RankedReview>, while
 * writes go through Factory<Review> and Factory<Rank>, and ownership is checked against
 * CurrentUser.AccountID. Save runs in a fixed order: product and customer checks, then
 * ValidateReview collecting every content, rating and captcha error into one result, then
 * SaveReview writing the text, and only if that succeeds, SaveRank storing the rating.
 */
namespace Core.Web.Services {
	#region Usings

	using System;
	using System.Collections.Generic;
	using System.Web;
	using System.Web.SessionState;

	using norteNia.BLL.Web;
	using norteNia.Core.Config.Constants;
	using norteNia.Core.Logging;
	using norteNia.Core.Utilities;
	using norteNia.DAL.BusinessObjects;
	using norteNia.DAL.Queries;
	using norteNia.DAL.Queries.Expressions;
	using norteNia.DAL.Queries.Orders;
	using norteNia.Validation.Configuration;

	using Core.DBO.Config.Customers;
	using Core.DBO.Entity.Customers;
	using Core.DBO.Entity.Products;
	using Core.DBO.Service.Customers;
	using Core.DBO.Static;
	using Core.Web.Services.DTO;
	using Constants = Core.Web.Constants.Constants;
	using Messages = Core.Web.Constants.UI.Messages;
	using Review = Core.DBO.Entity.Customers.Review;

	#endregion

	public class ReviewService : HttpService, IRequiresSessionState {

		#region Constants

		private const bool isReusable = true;

		public const string GetItemsRequest = "GetItems";
		public const string GetTotalCountRequest = "GetTotalCount";
		public const string GetByIdRequest = "GetById";
		public const string DeleteItemRequest = "Delete";
		public const string NewRequest = "New";
		public const string AvailabilityRequest = "IsReviewAvailable";
		public const string SaveRequest = "Save";

		public const string ProductIDParam = "productID";
		public const string PageNumberParam = "pageNumber";
		public const string PageSizeParam = "pageSize";
		public const string IdParam = "id";
		public const string RatingParam = "rating";
		public const string ContentParam = "content";
		public const string CaptchaKeyParam = "captchaKey";
		public const string CaptchaCodeParam = "captchaCode";

		/// <summary>
		/// Passed to TextUtility.CutTextAreaHtml when review text is shortened for the listing;
		/// GetById returns the full text.
		/// </summary>
		private const int maxWordLength = 50;

		/// <summary>
		/// Both results are built once, when the type is initialised, and the same instances are
		/// returned to every request. incorrectActionResult names the support e-mail, whereas
		/// GetSomeErrorResult reads the admin e-mail on each call.
		/// </summary>
		private static readonly ActionResult successDeleteActionResult = new ActionResult(true, Config<norteNia.Core.Constants.Messages>.Current.DeleteSuccessMessage);
		private static readonly ActionResult incorrectActionResult = new ActionResult(false, string.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, GlobalSettingsCollection.Instance.SupportEmailValue));

		#endregion

		private readonly Dictionary<string, HttpRequestHandler> handlers = new Dictionary<string, HttpRequestHandler>();

		public ReviewService() {
			handlers.Add(GetItemsRequest, new HttpRequestHandler(GetItems, HttpResponseType.JSON));
			handlers.Add(GetTotalCountRequest, new HttpRequestHandler(GetTotalCount, HttpResponseType.JSON));
			handlers.Add(GetByIdRequest, new HttpRequestHandler(GetById, HttpResponseType.JSON));
			handlers.Add(DeleteItemRequest, new HttpRequestHandler(DeleteItem, HttpResponseType.JSON));
			handlers.Add(NewRequest, new HttpRequestHandler(CreateNew, HttpResponseType.JSON));
			handlers.Add(AvailabilityRequest, new HttpRequestHandler(IsAccountLoggedIn, HttpResponseType.JSON));
			handlers.Add(SaveRequest, new HttpRequestHandler(Save, HttpResponseType.JSON));
		}

		#region Properties

		public override bool IsReusable {
			get { return isReusable; }
		}

		public override Dictionary<string, HttpRequestHandler> Handlers {
			get {
				return handlers;
			}
		}
		#endregion

		#region Handlers

		/// <summary>
		/// Returns an empty array when productID is missing or not positive. Paging is zero-based:
		/// pageNumber 2 with pageSize 10 gives StartIndex 20 and MaxCount 10, i.e. the 21st to 30th
		/// reviews, newest first.
		/// </summary>
		private object GetItems(HttpRequest request) {
			var result = new List<DTO.Review>();

			int productID = GetRequestIntParam(request, ProductIDParam, -1);

			if (productID > 0) {
				int pageNumber = GetRequestIntParam(request, PageNumberParam, 0);
				int pageSize = GetRequestIntParam(request, PageSizeParam, Config<Constants>.Current.DefaultReviewPageSize);

				var filter = new SelectQuery {
					Where = Expression.Equal("Product.ProductID", productID),
					Order = Order.Desc("CreationDate"),
					StartIndex = pageNumber * pageSize,
					MaxCount = pageSize
				};

				List<RankedReview> reviews = Factory<RankedReview>.Current.GetItems(filter);
				
				foreach (var review in reviews) {
					// The author is HTML-encoded and the text is shortened here for the listing.
					// IsAuthor keeps its default for anonymous visitors.
					var uiReview = new DTO.Review(review.ReviewID, HttpUtility.HtmlEncode(review.Author), review.CreationDate, review.RankValue, PrepareReviewListingText(review.Text));

					if (CurrentUser != null) {
						uiReview.IsAuthor = CurrentUser.AccountID.Equals(review.AccountID);
					}

					result.Add(uiReview);
				}

			}
			return result.ToArray();
		}

		private static string PrepareReviewListingText(string text) {
			return TextUtility.CutTextAreaHtml(text, maxWordLength);
		}

		/// <summary>
		/// Counts with the same product filter as GetItems but without paging. Returns 0 for a
		/// missing or non-positive productID.
		/// </summary>
		private object GetTotalCount(HttpRequest request) {
			var res = 0;

			int productID = GetRequestIntParam(request, ProductIDParam, -1);

			if (productID > 0) {
				res = Factory<RankedReview>.Current.GetCount(Expression.Equal("Product.ProductID", productID));
			}
			return res;
		}

		/// <summary>
		/// Returns null when the ID is missing, not positive or unknown.
		/// </summary>
		private object GetById(HttpRequest request) {
			DTO.Review result = null;

			int reviewID = GetRequestIntParam(request, IdParam, -1);

			if (reviewID > 0) {
				RankedReview review = Factory<RankedReview>.Current.GetByID(reviewID);
				if (review != null) {
					result = new DTO.Review(review.ReviewID, review.Author, review.CreationDate, review.RankValue, review.Text);
					
					if (CurrentUser != null) {
						result.IsAuthor = CurrentUser.AccountID.Equals(review.AccountID);
					}

					// Stored content is HTML, because SaveReview applies TextAreaToHtml, so it is
					// turned back into textarea form before it is returned.
					result.Content = TextUtility.HtmlToTextArea(result.Content);
					return result;
				}
			}
			return result;
		}

		/// <summary>
		/// Only the owning account may delete. Anonymous users, foreign reviews, unknown IDs and a
		/// missing ID all return the same incorrectActionResult, and each case is logged as a
		/// warning with the caller's IP.
		/// </summary>
		private object DeleteItem(HttpRequest request) {
			if (CurrentUser == null) {
				Logger.LogFormat(log4net.Core.Level.Warn, "Unathorized user try to delete review (IP = {0}).", GetIP());
				return incorrectActionResult;
			}

			int reviewID = GetRequestIntParam(request, IdParam, -1);

			if (reviewID > 0) {
				Review review = Factory<Review>.Current.GetByID(reviewID);
				if (review != null) {
					if (review.AccountID == CurrentUser.AccountID) {
						review.Delete();

						return successDeleteActionResult;
					} else {
						Logger.LogFormat(log4net.Core.Level.Warn, "Account {0} try to delete foreign review (reviewID = {1}, IP = {2}).", CurrentUser.AccountID, reviewID, GetIP());
						return incorrectActionResult;
					}
				} else {
					Logger.LogFormat(log4net.Core.Level.Warn, "Account {0} try to delete undefined review (reviewID = {1}, IP = {2}).", CurrentUser.AccountID, reviewID, GetIP());
					return incorrectActionResult;
				}
			}
			Logger.LogFormat(log4net.Core.Level.Warn, "Account {0} try to delete review and not specify reviewId (IP = {1}).", CurrentUser.AccountID, GetIP());
			return incorrectActionResult;
		}

		private static object CreateNew(HttpRequest request) {
			return new DTO.Review();
		}

		/// <summary>
		/// Passes true to CustomerService.IsCustomerLoggedIn and returns its result as the JSON
		/// answer.
		/// </summary>
		private static object IsAccountLoggedIn(HttpRequest request) {
			return CustomerService.Instance.IsCustomerLoggedIn(true);
		}

		/// <summary>
		/// productID defaults to -1, so a missing parameter ends at the first check with the
		/// product-undefined message. An account with no customer record gets the blocked message
		/// instead. Nothing is written until validation passes.
		/// </summary>
		private object Save(HttpRequest request) {
			int productID = GetRequestIntParam(request, ProductIDParam, -1);
			Product product = Factory<Product>.Current.GetByID(productID);

			if (CurrentUser == null || productID <= 0 || product == null) {
				return new ValidationResult(false, new []{ Config<Messages>.Current.ProductUndefinedMessage });
			}
			Customer currentCustomer = CustomerService.Instance.GetCustomerByAccount(CurrentUser);
			if (currentCustomer == null) {
				return new ValidationResult(false, new[] { Config<Messages>.Current.AccountBlockedForReviewMessage });
			}

			string content = HttpUtility.UrlDecode(GetRequestStringParam(request, ContentParam));

			// rank value
			int rating = GetRequestIntParam(request, RatingParam, -1);

			// review id
			int reviewID = GetRequestIntParam(request, IdParam, -1);

			ValidationResult result = ValidateReview(request, content, rating);
			if (!result.IsValid) {
				return result;
			}

			// A failed review save returns before SaveRank, so a rating is stored only together
			// with its review text.
			result = SaveReview(reviewID, product, currentCustomer, content);
			if (!result.IsValid) {
				return result;
			}

			result = SaveRank(productID, rating);

			return result;
		}

		/// <summary>
		/// All four checks run and add to one result, so every error is reported at once. The
		/// length limit is checked on the HTML produced by TextAreaToHtml, the same form that
		/// SaveReview stores, not on the raw content.
		/// </summary>
		private static ValidationResult ValidateReview(HttpRequest request, string content, int rating) {
			var result = new ValidationResult();
			ValidateContent(content, result);

			content = TextUtility.TextAreaToHtml(content);
			ValidateConvertedContent(content, result);

			ValidateRating(rating, result);

			ValidateCaptcha(request, result);

			return result;
		}
		/// <summary>
		/// Captcha errors are copied into the shared result only on failure; a valid captcha leaves
		/// the result unchanged.
		/// </summary>
		private static void ValidateCaptcha(HttpRequest request, ValidationResult result) {
			string key = GetRequestStringParam(request, CaptchaKeyParam);
			string code = GetRequestStringParam(request, CaptchaCodeParam);
			ValidationResult captchaResult = CaptchaService.Validate(key, code);

			if (!captchaResult.IsValid) {
				result.IsValid = false;
				result.ErrorMessages.AddRange(captchaResult.ErrorMessages);
			}
		}
		/// <summary>
		/// An existing review is looked up by both ID and the current account. An ID belonging to
		/// another account, or one that is not found, therefore leads to a new review being created
		/// rather than an error. In either case the text is replaced with the HTML form of the
		/// content.
		/// </summary>
		private ValidationResult SaveReview(int reviewID, Product product, Customer currentCustomer, string content) {
			Review review = null;
			if (reviewID > 0) {
				ICriterion cond = Expression.And(Expression.Equal("ReviewID", reviewID), Expression.Equal("AccountID", CurrentUser.AccountID));
				review = Factory<Review>.Current.GetUniqueResult(cond);
			}
			if (review == null) {
				review = new Review {
					AccountID = CurrentUser.AccountID,
					CreationDate = DateTimeUtility.Now,
					Product = product,
					CustomerProfile = currentCustomer.CustomerProfile
				};
			}
			review.Text = TextUtility.TextAreaToHtml(content);

			return SaveEntity(review);
		}

		/// <summary>
		/// An unsuccessful Save result and any thrown exception are both reported with the same
		/// generic error from GetSomeErrorResult. Success returns a parameterless ValidationResult,
		/// the same starting value the validators use.
		/// </summary>
		private ValidationResult SaveEntity(IBusinessObject review) {
			try {
				var result = review.Save();
				if (!result.IsSuccess) {
					return GetSomeErrorResult();
				}
			} catch (Exception) {
				return GetSomeErrorResult();
			}
			return new ValidationResult();
		}

		private static ValidationResult GetSomeErrorResult() {
			string email = GlobalSettingsCollection.Instance.AdminEmailValue;
			string message = string.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, email);
			return new ValidationResult(false, message);
		}

		/// <summary>
		/// Keeps one rank per account and product: an existing rank gets the new value, otherwise a
		/// new rank is created. The rating has already passed ValidateRating.
		/// </summary>
		private ValidationResult SaveRank(int productID, int rating) {
			ICriterion cond = Expression.And(Expression.Equal("AccountID", CurrentUser.AccountID), Expression.Equal("ProductID", productID));
			Rank rank = Factory<Rank>.Current.GetUniqueResult(cond);

			if (rank != null) {
				rank.RankValue = rating;
				return SaveEntity(rank);
			}
			rank = new Rank {ProductID = productID, AccountID = CurrentUser.AccountID, RankValue = rating};
			return SaveEntity(rank);
		}

		#region Validation

		#region Rating

		/// <summary>
		/// The int rating converts to a non-null decimal, so the -1 default for a missing rating is
		/// always range-checked. The check runs against RatingMinValue and RatingMaxValue from
		/// configuration, both inclusive.
		/// </summary>
		private static void ValidateRating(decimal? value, ValidationResult result) {
		    if (value != null) {
                if (value < Config<Constants>.Current.RatingMinValue || value > Config<Constants>.Current.RatingMaxValue) {
                    result.IsValid = false;
                    result.ErrorMessages.Add(string.Format(Config<Messages>.Current.IncorrectRatingMessage, Config<Constants>.Current.RatingMinValue, Config<Constants>.Current.RatingMaxValue));
                }
			}
		}
		#endregion

		#region Content Validation

		/// <summary>
		/// Null is treated as empty, and content consisting only of whitespace is rejected as
		/// missing.
		/// </summary>
		private static void ValidateContent(string value, ValidationResult result) {
			value = value ?? string.Empty;
			if (string.IsNullOrEmpty(value.Trim())) {
				result.IsValid = false;
				result.ErrorMessages.Add(Config<Messages>.Current.RequiredContentMessage);
			}
		}

		/// <summary>
		/// Only arguments 3 and 5 are filled, so the template's {3} and {5} placeholders get the
		/// review label and the maximum length; the null entries format as empty text.
		/// </summary>
		private static void ValidateConvertedContent(string value, ValidationResult result) {
			value = value ?? string.Empty;
			if (value.Length > Config<Constants>.Current.ReviewContentMaxLength) {
				result.IsValid = false;
				var args = new object[6];
				args[3] = Config<ReviewConfig>.Current.ReviewMessage;
				args[5] = Config<Constants>.Current.ReviewContentMaxLength;
				string message = string.Format(Config<MessageTemplates>.Current.StringMaxValueValidatorMessageTemplate, args);
				result.ErrorMessages.Add(message);
			}
		}
		#endregion

		#endregion

		#endregion

	}
}
