using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;

using norteNia.BLL.Web;
using DBOEntity = Core.DBO.Entity;
using Core.Web.Objects.Shopping;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Logging;
using norteNia.Core.Utilities;
using log4net.Core;
using norteNia.Core.Config.Constants;

namespace Core.Web.Services
{
	/// <summary>
	/// Represents the HTTP handler functionality for the login related AJAX calls.
	/// </summary>
	public class ForgotPasswordService : HttpService, IRequiresSessionState
	{
		#region Constants

		/// <summary>
		/// Specifies the key for login request.
		/// </summary>
		public const string ForgotPasswordRequest = "ForgotPassword";

		/// <summary>
		/// Specifies the key for user's login parameter.
		/// </summary>
		public const string UserLoginParam = "login";

		/// <summary>
		/// Specifies whether the handler can be reused
		/// </summary>
		private const bool isReusable = true;

		/// <summary>
		/// Built once when the type initializes and shared by every request. Message text is read
		/// from configuration only at that moment.
		/// </summary>
		private static readonly ActionResult failureActionResult				= new ActionResult(false, Config<Constants.UI.Messages>.Current.ForgotPasswordUnsuccessfulMessage);
		private static readonly ActionResult requiredActionResult				= new ActionResult(false, string.Format(Config<Constants.UI.Messages>.Current.RequiredMessageTemplate, Config<Constants.UI.UI>.Current.YourLogin));
		private static readonly ActionResult noCustomerActionResult				= new ActionResult(false, Config<Constants.UI.Messages>.Current.ForgotPasswordNotFoundLoginMessage);
		private static readonly ActionResult successActionResult				= new ActionResult(true, Config<Constants.UI.Messages>.Current.ForgotPasswordSuccessfulMessage);

		#endregion

		#region Fields

		/// <summary>
		/// List of supported requests
		/// </summary>
		private readonly Dictionary<string, HttpRequestHandler> handlers = new Dictionary<string, HttpRequestHandler>();

		#endregion

		#region Constructors

		/// <summary>
		/// Inititalizes a new instance of the <see cref="ForgotPasswordService"/> type.
		/// </summary>
		public ForgotPasswordService()
			: base()
		{
			// Add throws on a duplicate key; there is only one entry here.
			handlers.Add(ForgotPasswordRequest, new HttpRequestHandler(SendPassword, HttpResponseType.JSON));
		}

		#endregion

		#region Properties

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

		#endregion

		#region Methods

		#region Send Password
		private static object SendPassword(HttpRequest request)
		{
			string login = GetRequestStringParam(request, UserLoginParam);

			if (string.IsNullOrEmpty(login))
			{
				return requiredActionResult;
			}
			// Checked before and after trimming so that whitespace-only input fails. For example,
			// "  " becomes "" and returns the required-field result.
			login = login.Trim();
			if (string.IsNullOrEmpty(login))
			{
				return requiredActionResult;
			}
			// Exact match on the trimmed login.
			ICriterion criterion = Expression.Equal("Account.Login", login);
			DBOEntity.Customers.Customer customer = Factory<DBOEntity.Customers.Customer>.Current.GetUniqueResult(criterion);
			
			if (customer == null)
			{
				// Unknown logins are logged at warning level with the client IP. The client is
				// told that no customer was found.
				Logger.LogFormat(Level.Warn, "User from IP = {0} has entered a login for which there are no customers.", GetIP());
				return noCustomerActionResult;
			}

			return AssignPassword(customer);
		}

		private static ActionResult AssignPassword(DBOEntity.Customers.Customer customer)
		{
			// The new 6-character password is saved before mailing. If saving fails, no mail is
			// sent. If mailing fails, the new password is already stored and failure is still
			// reported.
			string newPassword = WordGenerator.Generate(6);
			customer.Account.Password = newPassword;
			norteNia.Core.Commands.CommandResultInfo resultInfo = customer.Save();
			if (!resultInfo.IsSuccess)
			{
				return failureActionResult;
			}

			bool isSitePasswordSent = CustomerMailer.SendPassword(customer);

			if (isSitePasswordSent)
			{
				return successActionResult;
			}
			return failureActionResult;
		}
		#endregion

		#endregion
	}
}
