/*
 * HTTP handler that receives payment notifications. It takes the payment-method name from the
 * request, gets a check command from a static registry and runs it. A successful check redirects
 * to the thank-you page; otherwise it logs a warning and redirects to HomePageUrl. The registry,
 * the thank-you URL builder and HomePageUrl are static and shared by all requests. They must be
 * set up before requests arrive.
 */
namespace norteNia.Integration.Payments
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Collections.Generic;
    using BLL.Utilities;
    using Core.Commands;
    using Core.Logging;
    using log4net.Core;

    /// <summary>
    /// Receives the checked order's ID, or null when the command has no order or the order has no
    /// ID.
    /// </summary>
    public delegate string ThankYouPageUrlBuilder(string orderID);

    public class PaymentHandler : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Reuse is possible because the handler keeps no per-request fields. All its state is
        /// static, and each request runs the command returned for it.
        /// </summary>
        private const bool isReusable = true;
        /// <summary>
        /// Maps a payment-method name to the registered command whose CreateInstance supplies
        /// per-request commands; it is guarded by syncRoot.
        /// </summary>
        private static readonly Dictionary<string, CheckPaymentCommand> checkCommands = new Dictionary<string, CheckPaymentCommand>();
        private static readonly object syncRoot = new Object();
        private static ThankYouPageUrlBuilder thankYouUrlBuilder = null;
        private static string homePageUrl = string.Empty;

        public void ProcessRequest(HttpContext context)
        {
            string paymentMethod = RequestParamParser.InGet(PaymentConfig.Current.PaymentMethodParamName, 
                                                              String.Empty);

            // Returns null when nothing is registered under the name. For example, a request
            // without the method parameter looks up an empty string, and unless that is
            // registered, it throws an unknown-method exception below.
            CheckPaymentCommand checkPaymentCommand = GetCheckCommand(paymentMethod);

            if (checkPaymentCommand != null)
            {
                checkPaymentCommand.Context = context;
                CommandResultInfo result = checkPaymentCommand.Execute();

                if (result.IsSuccess)
                {
                    // Response.Redirect(string) ends the response, so the home-page redirect below
                    // runs only after a failed check.
                    context.Response.Redirect(GetThankYouUrl(checkPaymentCommand));
                }
                else
                {
                    Logger.Log(Level.Warn, String.Format("Payment checking command return error ({0}).", result.Description));
                }
            }
            else
            {
                throw new CustomException(String.Format("Unknown Payment Method ({0}).", paymentMethod));
            }

            context.Response.Redirect(HomePageUrl);
        }

        /// <summary>
        /// Throws if no builder was set. It hands the builder the order ID when the command found
        /// an order with an ID, and null otherwise.
        /// </summary>
        private static string GetThankYouUrl(CheckPaymentCommand checkPaymentCommand)
        {
            if (ThankYouUrlBuilder == null)
            {
                throw new InvalidOperationException("Please specify the thank you page url builder.");
            }

            if (checkPaymentCommand.Order != null && checkPaymentCommand.Order.OrderID != null)
            {
                return ThankYouUrlBuilder(checkPaymentCommand.Order.OrderID);
            }
            else
            {
                return ThankYouUrlBuilder(null);
            }
        }

        public static string HomePageUrl
        {
            get { return homePageUrl; }
            set { homePageUrl = value; }
        }

        public static ThankYouPageUrlBuilder ThankYouUrlBuilder
        {
            get { return thankYouUrlBuilder; }
            set { thankYouUrlBuilder = value; }
        }

        public static Dictionary<string, CheckPaymentCommand> CheckCommands
        {
            get
            {
                lock (syncRoot)
                {
                    return PaymentHandler.checkCommands;
                }
            }
        }

        /// <summary>
        /// Registering a name that is already present replaces the earlier command.
        /// </summary>
        public static void RegisterCheckPaymentCommand(string paymentMethod, CheckPaymentCommand checkCommand)
        {
            lock (syncRoot)
            {
                CheckCommands[paymentMethod] = checkCommand;
            }
        }

        /// <summary>
        /// Removing a name that is not registered does nothing.
        /// </summary>
        public static void UnregisterCheckPaymentCommand(string paymentMethod)
        {
            lock (syncRoot)
            {
                if (CheckCommands.ContainsKey(paymentMethod))
                {
                    CheckCommands.Remove(paymentMethod);
                }
            }
        }

        public static CheckPaymentCommand GetCheckCommand(string paymentMethod)
        {
            lock (syncRoot)
            {
                if (checkCommands.ContainsKey(paymentMethod))
                {
                    // Each request gets the instance that CreateInstance returns, rather than the
                    // registered entry directly.
                    return checkCommands[paymentMethod].CreateInstance();
                }
                else
                {
                    return null;
                }
            }
        }

        public bool IsReusable
        {
            get { return isReusable; }
        }
    }
}
