/*
 * Checkout step where the customer chooses how to pay for the basket order and is then sent to
 * that method's payment page. OnInit builds the breadcrumbs and metadata, and it redirects away
 * when the basket is empty or no customer resolves. OnLoad binds the enabled payment types,
 * filtered by ChronoPayFilter, on the first request only. On proceed, the posted choice is checked
 * again against the same filtered list before it is stored in BasketStorage. Invoice orders are
 * pended and the basket is cleared before the redirect. A missing or invalid choice instead sets
 * an error on the session action result.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using Core.DBO.Service.Customers;
using Core.DBO.Service.Orders;
using Core.DBO.Static;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using Core.Web.Constants;
using Core.Web.Constants.UI;

using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.Integration.Payments;
using norteNia.Core.Utilities;
using norteNia.Core.Logging;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web
{
	public partial class SelectPaymentMethod : BaseFrontPage, IBreadCrumbsPage, ICustomerPage
	{
		/// <summary>
		/// Name of the form field that carries the chosen PaymentTypeID. ProceedToPaymentHandler
		/// reads it directly from Request.Form, so the radio inputs in the markup must use this
		/// exact name.
		/// </summary>
		protected const string PaymentMethodField = "PaymentMethod";

		/// <summary>
		/// Breadcrumb trail, filled once per request by BuildSitePath during OnInit.
		/// </summary>
		private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();
		private Customer currentCustomer;

        #region Public properties

        #region IBreadCrumbsPage Members

        public List<BreadCrumbsItem> Path
        {
            get { return this.path; }
        }

        #endregion

        #region ICustomerPage Members

        public Customer CurrentCustomer
        {
            get
            {
                // The lookup is cached per page instance only when it finds a customer. A null
                // result is not cached, so each access repeats the service call.
                if (this.currentCustomer == null)
                {
                    this.currentCustomer = CustomerService.Instance.GetCustomerByAccount(norteNia.BLL.Security.SecurityController.CurrentUser);
                }
                return this.currentCustomer;
            }
        }

        #endregion

        #endregion

        #region Event Handlers

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			BuildSitePath();
			FillMetadata();			
			// The empty-basket check runs first. A single-argument Response.Redirect ends the
			// request, so the code below does not run after either redirect.
			if (BasketStorage.Instance.IsEmpty)
			{
				this.Response.Redirect(UrlBuilder.BasketUrl);
			}
			else if (this.CurrentCustomer == null)
			{
				RedirectToLoginPage();
			}
			this.ActionResultView.ActionResultSource = ApplicationInstance.Instance.SessionActionResult;
            Site site = this.Master as Site;
            if (site != null)
            {
                site.RelatedProductsArea.BindAlsoBought();
            }
            InitButtonTitles();
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!IsPostBack)
            {
				// CurrentCustomer is non-null here because OnInit has already redirected when it
				// was null.
				List<PaymentType> paymentMethods = PaymentTypeService.Instance.GetUserEnabledPaymentTypes(this.CurrentCustomer.HasAccount);
				// ChronoPay is listed only when its currency loads and the system currency
				// converts to it.
				this.PaymentMethods.DataSource = paymentMethods.FindAll(ChronoPayFilter);
				this.PaymentMethods.DataBind();
            }
        }

		protected void BackHandler(object sender, EventArgs e)
		{
            this.Response.Redirect(UrlBuilder.ConfirmOrderUrl);
		}

		protected void ProceedToPaymentHandler(object sender, EventArgs e)
		{			
			PaymentType paymentType = null;

			string paymentMethodIDString = this.Request.Form[PaymentMethodField];
			int paymentMethodID;

			// The posted ID is re-validated against the same filtered list, so an ID for a
			// disabled or filtered-out type is rejected. For example, a posted "7" is accepted
			// only if a listed type has PaymentTypeID 7.
			if (!String.IsNullOrEmpty(paymentMethodIDString) && Int32.TryParse(paymentMethodIDString, out paymentMethodID))
			{
				paymentType = PaymentTypeService.Instance.GetUserEnabledPaymentTypes(this.CurrentCustomer != null && this.CurrentCustomer.HasAccount).FindAll(ChronoPayFilter).Find(p => p.PaymentTypeID == paymentMethodID);
			}

			if (paymentType != null)
			{
				// The ID is cast to the PaymentTypes enum, whose name is then the key
				// GetPaymentPageUrl looks up.
				PaymentTypes paymentMethod = (PaymentTypes)paymentType.PaymentTypeID;
				BasketStorage.Instance.PaymentMethod = paymentMethod;
				BasketStorage.Instance.SaveAll();
				// An invoice order has no payment notice: it is placed here, as the account payment
				// page places its order, and the session starts a new basket.
				PaymentOrder order = BasketStorage.Instance.Order;
				// The order is read after SaveAll, so it already carries the chosen payment
				// method.
				if (order.IsByInvoice)
				{
					order.IsPending = true;
					order.Save();
					new OrderDispatcher().PendOrder(order);
					// The basket is cleared before the redirect because the redirect ends the
					// request.
					BasketStorage.Clear();
				}
				this.Response.Redirect(GetPaymentPageUrl(paymentMethod));
			}
			else
			{
				// There is no redirect here, so the page re-renders and shows this error through
				// ActionResultView.
				ApplicationInstance.Instance.SessionActionResult.ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Error, Config<Messages>.Current.PaymentMethodRequiredMessage);
			}
		}

        #endregion


		#region Implementation

		private void BuildSitePath()
		{
            this.path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
			this.path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.BasketHeader, UrlBuilder.BasketUrl));
            // The middle crumb points either to personal-details confirmation or to checkout,
            // depending on the login state.
            if (CustomerService.Instance.IsCustomerLoggedIn(true))
            {
                this.path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.ConfirmPersonalDetailsHeader, UrlBuilder.ConfirmPersonalDetailsUrl));
            }
            else
            {
                this.path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.CheckoutHeader, UrlBuilder.Checkout));
            }
			this.path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.ConfirmOrderHeader, UrlBuilder.ConfirmOrderUrl));
			// The last crumb has no URL because it stands for the current page.
			this.path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.SelectPaymentMethodHeader));
		}

		private void FillMetadata()
		{
			Metadata.Title = Config<MetaDataConfig>.Current.SelectPaymentMethodTitle;
			Metadata.Name = Config<MetaDataConfig>.Current.SelectPaymentMethodHeader;
		}

		private string GetPaymentPageUrl(PaymentTypes paymentMethod)
		{
			// A CustomException is thrown when PaymentPages has no rule keyed by the enum name.
			// For example, ChronoPay needs a "ChronoPay" entry.
			if (!Config<PaymentPages>.Current.Rules.ContainsKey(paymentMethod.ToString()))
			{
				throw new norteNia.Core.Logging.CustomException("Unknown payment method (Fill PaymentPages Config).");
			}
			return Config<PaymentPages>.Current.Rules[paymentMethod.ToString()];
		}

        private void InitButtonTitles()
        {
            this.ProceedToPayment.Title = Config<Constants.UI.UI>.Current.ProceedToPaymentButtonTitle;
            this.BackButton.Title = Config<Constants.UI.UI>.Current.BackButtonTitle;
        }

        private void RedirectToLoginPage()
        {
            string authorizationUrl = Config<Constants.UrlConstants>.Current.Authorization + Config<Constants.UrlConstants>.Current.PageExtension;
            // The current raw URL is URL-encoded and passed as the return parameter, so the login
            // page can send the customer back here.
            norteNia.BLL.Utilities.UrlParameters returnUrl = new norteNia.BLL.Utilities.UrlParameters(Config<norteNia.BLL.Constants.UrlConstants>.Current.ReturnUrlParameterName, this.Server.UrlEncode(ApplicationInstance.Instance.FullRawUrl));
            this.Response.Redirect(UrlProvider.BuildUrlWithParams(authorizationUrl, returnUrl));
        }

		/// <summary>
		/// Returns true for every type except ChronoPay. For ChronoPay it returns false, and logs a
		/// warning, when the configured currency cannot be loaded or the system currency cannot be
		/// converted to it. It runs once per item in both OnLoad and ProceedToPaymentHandler, so
		/// these currency checks repeat on each evaluation.
		/// </summary>
		private bool ChronoPayFilter(PaymentType paymentType)
		{
			bool result = true;		
			if (paymentType.PaymentTypeID == (int)PaymentTypes.ChronoPay)
			{
				var chronoPayCurrency = Core.DBO.Service.Currencies.CurrencyService.Instance.GetCurrency(Config<PaymentConfig>.Current.ChronoPayCurrencyCode);
				if (chronoPayCurrency == null)
				{
					Logger.LogFormat(log4net.Core.Level.Warn, "Could not load currency information for ChronoPay (\"{0}\").", Config<PaymentConfig>.Current.ChronoPayCurrencyCode);
					result = false;
				}
				else
				{
					var systemCurrency = this.Currency.CurrencyProvider.GetSystemCurrency();
					if (!this.Currency.IsConvertable(systemCurrency, chronoPayCurrency))
					{
						Logger.LogFormat(log4net.Core.Level.Warn, "System currency is not convertable to ChronoPay currency (\"{0}\" => \"{1}\").",
                            systemCurrency.CurrencyCode ,Config<PaymentConfig>.Current.ChronoPayCurrencyCode);
						result = false;
					}
				}
			}
			return result;
		}

		#endregion
    }
}
