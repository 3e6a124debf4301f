/*
 * Builds the site's absolute URLs, relative paths and virtual paths by joining configured
 * segments: usually a base, a section or page name, an optional slug or page number, and a page
 * extension. Nearly every member is a static property or method that reads the Config settings
 * again on each call, so the class holds no state of its own and callers can use it in any order.
 * Entity overloads come in three kinds. Some take a URL slug directly. Some load the entity by id
 * through Factory and raise a 404 HttpException when it is missing. Some pick a section from the
 * product's kind flags. Query strings are collected in UrlParameters and then passed to the
 * inherited BuildUrlWithParams or concatenated straight onto the path. The compare helpers turn
 * product titles into a single path segment and can split that segment back into titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Core.DBO.Entity.Content;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Categories;
using Core.DBO.Static;
using Core.BLL;
using Core.BLL.Searching;
using Core.BLL.Comparing;
using Core.Web.Constants;
using Core.Web.Services;
using Core.Web.Objects.Presentation;
using norteNia.Core.IoC;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.Integration.Payments;

namespace Core.Web.Objects.Utility
{
	using BLL = norteNia.BLL;

	/// <summary>
	/// All members are static and extend UrlProvider, which supplies BaseUrl and
	/// BuildUrlWithParams. Inside this namespace the BLL alias points at norteNia.BLL, so
	/// BLL.Constants.UrlConstants names that library's settings class. The unqualified UrlConstants
	/// is a different class. Most paths take their page names from the unqualified one and their
	/// extensions from the BLL one.
	/// </summary>
	public class UrlBuilder : BLL.Utilities.UrlProvider
	{
		#region Properties

		/// <summary>
		/// Admin pages follow the shape BaseUrl + AdminArea + page name + PageExtension. The getter
		/// concatenates on every read, so a changed setting shows up on the next access with no
		/// cache to clear.
		/// </summary>
		public static string AdminDefaulPage
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.DefaultPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string UnitSettingsManagementUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.UnitSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		/// <summary>
		/// The WithoutBase twins build the same admin path without BaseUrl, giving a relative path
		/// that a caller can put under a base of its own choosing.
		/// </summary>
		public static string UnitSettingsManagementUrlWithoutBase
		{
			get { return Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.UnitSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string ProductSettingsManagementUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.ProductSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string ProductSettingsManagementUrlWithoutBase
		{
			get { return Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.ProductSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string StyleSettingsManagementUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.StyleSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string StyleSettingsManagementUrlWithoutBase
		{
			get { return Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.StyleSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string PaymentSettingsManagementUrlWithoutBase
		{
			get { return Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.PaymentSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string PaymentSettingsManagementUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.PaymentSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string MetaDataSettingsManagementUrlWithoutBase
		{
			get { return Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.MetaDataSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}
		public static string MetaDataSettingsManagementUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.MetaDataSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string CommonSettingsManagementUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.CommonSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string CommonSettingsManagementUrlWithoutBase
		{
			get { return Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.CommonSettings + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string AdministratorProfile
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.AdministratorProfile + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		/// <summary>
		/// The page template is a composite format string whose {0} slot takes the product id, and
		/// the result sits between AdminArea and the extension. For example, a template
		/// "Images/{0}" with id 42 gives BaseUrl + AdminArea + "Images/42" + PageExtension.
		/// </summary>
		public static string GetAddProductImagesFromLibraryUrl(int productID)
		{
			return BaseUrl + Config<UrlConstants>.Current.AdminArea + string.Format(
			       	Config<UrlConstants>.Current.AddProductImagesFromLibraryPageTemplate,
			       	productID) + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		/// <summary>
		/// Same shape as the product image picker, with the kit id filling the template's {0} slot.
		/// </summary>
		public static string GetAddProductKitImagesFromLibraryUrl(int productKitID)
		{
			return BaseUrl + Config<UrlConstants>.Current.AdminArea + string.Format(
			       	Config<UrlConstants>.Current.AddProductKitImagesFromLibraryPageTemplate,
			       	productKitID) + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		/// <summary>
		/// The module id fills the {0} slot of RolePermissionsPageTemplate, and the URL is built
		/// into a local before it is returned.
		/// </summary>
		public static string GetRolePermissionsEditorUrl(int moduleID)
		{
			string url = BaseUrl + Config<UrlConstants>.Current.AdminArea + string.Format(
			   Config<UrlConstants>.Current.RolePermissionsPageTemplate,
			   moduleID) + Config<UrlConstants>.Current.PageExtension;

			return url;
		}

		public static string GetAccountPermissionsEditorUrl(int moduleID)
		{
			string url = BaseUrl + Config<UrlConstants>.Current.AdminArea + string.Format(
			   Config<UrlConstants>.Current.AccountPermissionsPageTemplate,
			   moduleID) + Config<UrlConstants>.Current.PageExtension;

			return url;
		}

		/// <summary>
		/// Starts from BaseApplication.ApplicationPath instead of BaseUrl, so the prefix comes from
		/// the application path rather than from UrlProvider's base.
		/// </summary>
		public static string SetupPage
		{
			get { return BaseApplication.ApplicationPath + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.SetupPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		/// <summary>
		/// string.Format renders a null argument as an empty string. A null attributeID therefore
		/// leaves the template's id slot blank instead of throwing.
		/// </summary>
		public static string GetAttributeRelatedItemsUrl(int? attributeID)
		{
			return BaseUrl + Config<UrlConstants>.Current.AdminArea + string.Format(Config<UrlConstants>.Current.AttributeRelatedItemsTemplate,
				attributeID
			) + Config<UrlConstants>.Current.PageExtension;
		}

        public static string AdminErrorUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.ErrorPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

        /// <summary>
        /// The virtual path variants start from VirtualBasePath instead of BaseUrl. They serve code
        /// that needs an application-relative path rather than a full link.
        /// </summary>
        public static string AdminErrorPageVirtualPath
        {
            get { return Config<BLL.Constants.UrlConstants>.Current.VirtualBasePath + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.ErrorPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
        }

		/// <summary>
		/// The static variants replace PageExtension with HtmlPageExtension. Only the extension
		/// changes; the path segments match the dynamic error page.
		/// </summary>
		public static string AdminErrorStaticUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.ErrorPage + Config<BLL.Constants.UrlConstants>.Current.HtmlPageExtension; }
		}

		public static string AdminErrorStaticPageVirtualPath
		{
			get { return Config<BLL.Constants.UrlConstants>.Current.VirtualBasePath + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.ErrorPage + Config<BLL.Constants.UrlConstants>.Current.HtmlPageExtension; }
		}

		/// <summary>
		/// The public error pages use the same segments as the admin ones but leave out AdminArea.
		/// </summary>
		public static string ErrorUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.ErrorPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string ErrorStaticUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.ErrorPage + Config<BLL.Constants.UrlConstants>.Current.HtmlPageExtension; }
		}

		public static string ErrorPageVirtualPath
		{
			get { return Config<BLL.Constants.UrlConstants>.Current.VirtualBasePath + Config<UrlConstants>.Current.ErrorPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string ErrorStaticPageVirtualPath
		{
			get { return Config<BLL.Constants.UrlConstants>.Current.VirtualBasePath + Config<UrlConstants>.Current.ErrorPage + Config<BLL.Constants.UrlConstants>.Current.HtmlPageExtension; }
		}

        /// <summary>
        /// Goes through GetContentPageUrl(string), so the ContentPageManager.Error name is
        /// lowercased and placed under ContentPageSection.
        /// </summary>
        public static string ErrorContentPageUrl
        {
            get { return GetContentPageUrl(ContentPageManager.Error); }
        }

		public static string ContactUs
		{
			get { return BaseUrl + Config<UrlConstants>.Current.ContactUs + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string Home
		{
			get { return BaseUrl + Config<UrlConstants>.Current.DefaultPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		/// <summary>
		/// Prefixes BaseVirtualUrl from the web settings. The error virtual paths above use a
		/// different setting, VirtualBasePath from the BLL settings.
		/// </summary>
		public static string HomeVirtualUrl
		{
			get { return Config<UrlConstants>.Current.BaseVirtualUrl + Config<UrlConstants>.Current.DefaultPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string AdminLogin
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.LoginPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string Login
		{
			get { return BaseUrl + Config<UrlConstants>.Current.LoginPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string SiteMap
		{
			get { return BaseUrl + Config<UrlConstants>.Current.SiteMap + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string Authorization
		{
			get { return BaseUrl + Config<UrlConstants>.Current.Authorization + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

        public static string RegisterForCheckout
		{
            get { return BaseUrl + Config<UrlConstants>.Current.RegisterForCheckout + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string QuickSearch
		{
			get { return BaseUrl + Config<UrlConstants>.Current.QuickSearch + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string RegistrationComplete
		{
			get { return BaseUrl + Config<UrlConstants>.Current.RegistrationComplete + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string OrderHistoryUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.OrderHistory + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string WishListUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.WishList + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		/// <summary>
		/// orderID goes directly after the Orders segment with no separator added here. In C#
		/// concatenation a null orderID contributes an empty string. For example, id 1001 gives
		/// BaseUrl + Orders + "1001" + PageExtension.
		/// </summary>
		public static string GetOrderDetailsUrl(object orderID)
		{
			return BaseUrl + Config<UrlConstants>.Current.Orders + orderID + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		public static string GetThankYouPageUrl(object orderID)
		{
			// Unlike order details, the id here comes after SectionsSeparator, giving BaseUrl +
			// ThankYou + separator + id + extension.
			return BaseUrl + Config<UrlConstants>.Current.ThankYou + Config<BLL.Constants.UrlConstants>.Current.SectionsSeparator + orderID + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		public static string GetThankYouPageUrl(string orderID)
		{
			// Storing the id in an object local makes the next call bind to the object overload.
			// Passing orderID directly would resolve to this string overload again and recurse
			// until the stack overflows.
			object id = orderID;

			return GetThankYouPageUrl(id);
		}

		public static string Profile
		{
			get { return BaseUrl + Config<UrlConstants>.Current.Profile + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string MemberAreaUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.MemberArea + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string SearchResultsUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.SearchResults + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string BasketUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.Basket + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string Checkout
		{
			get { return BaseUrl + Config<UrlConstants>.Current.Checkout + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string ConfirmOrderUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.ConfirmOrder + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string ConfirmPersonalDetailsUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.ConfirmPersonalDetails + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string UploadStyleUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.UploadStyle + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string SelectPaymentMethodUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.SelectPaymentMethod + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		/// <summary>
		/// Every payment provider page shares PaymentSection and differs only in its configured
		/// page name.
		/// </summary>
		public static string PayPalPaymentPage
		{
			get { return BaseUrl + Config<UrlConstants>.Current.PaymentSection + Config<UrlConstants>.Current.PayPalPayment + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string ProtXPaymentPage
		{
			get { return BaseUrl + Config<UrlConstants>.Current.PaymentSection + Config<UrlConstants>.Current.ProtXPayment + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string WorldPayPaymentPage
		{
			get { return BaseUrl + Config<UrlConstants>.Current.PaymentSection + Config<UrlConstants>.Current.WorldPayPayment + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string ChronoPayPaymentPage
		{
			get { return BaseUrl + Config<UrlConstants>.Current.PaymentSection + Config<UrlConstants>.Current.ChronoPayPayment + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string PaymentByAccountPage
		{
			get { return BaseUrl + Config<UrlConstants>.Current.PaymentSection + Config<UrlConstants>.Current.PaymentPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string PaymentEmulatorPage
		{
			get { return BaseUrl + Config<UrlConstants>.Current.PaymentSection + Config<UrlConstants>.Current.PaymentEmulator + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string ThankYouUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.ThankYou + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string ThankYouVirtualUrl
		{
			get { return Config<UrlConstants>.Current.BaseVirtualUrl + Config<UrlConstants>.Current.ThankYou + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string ChooseSubscriptionUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.ChooseSubscription + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string SelectPaymentForSubscriptionMethodUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.SelectPaymentForSubscriptionMethod + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string PaymentForSubscriptionUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.PaymentForSubscription + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		/// <summary>
		/// Parameters are added in a fixed order: the success result value first, then the payment
		/// method as the enum member's name, then the caller's extras. The base is PaymentReturnUrl
		/// from PaymentConfig, not BaseUrl.
		/// </summary>
		public static string GetSuccessPaymentResultUrl(PaymentTypes paymentMethod, UrlParameters additionalParameters)
		{
			UrlParameters urlParameters = new UrlParameters(Config<PaymentConfig>.Current.PaymentResultParamName, Config<PaymentConfig>.Current.PaymentSuccessResult);
			urlParameters.Add(Config<PaymentConfig>.Current.PaymentMethodParamName, paymentMethod.ToString());
			// The shorter overload below passes null here, so this line also runs with no extras.
			urlParameters.Append(additionalParameters);

			return BuildUrlWithParams(Config<PaymentConfig>.Current.PaymentReturnUrl, urlParameters);
		}

		/// <summary>
		/// Matches the success URL except that the result value is PaymentCancelResult. The return
		/// page can therefore tell the two outcomes apart by that single parameter.
		/// </summary>
		public static string GetCancelPaymentResultUrl(PaymentTypes paymentMethod, UrlParameters additionalParameters)
		{
			UrlParameters urlParameters = new UrlParameters(Config<PaymentConfig>.Current.PaymentResultParamName, Config<PaymentConfig>.Current.PaymentCancelResult);
			urlParameters.Add(Config<PaymentConfig>.Current.PaymentMethodParamName, paymentMethod.ToString());
			urlParameters.Append(additionalParameters);

			return BuildUrlWithParams(Config<PaymentConfig>.Current.PaymentReturnUrl, urlParameters);
		}

		/// <summary>
		/// Convenience overload that supplies no extra parameters.
		/// </summary>
		public static string GetSuccessPaymentResultUrl(PaymentTypes paymentMethod)
		{
			return GetSuccessPaymentResultUrl(paymentMethod, null);
		}

		public static string GetCancelPaymentResultUrl(PaymentTypes paymentMethod)
		{
			return GetCancelPaymentResultUrl(paymentMethod, null);
		}

		public static string ThankYouForSubscriptionUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.ThankYouForSubscription + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

		public static string GoogleSiteMapExportUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.GoogleSiteMapExport + Config<BLL.Constants.UrlConstants>.Current.PageExtension; }
		}

        public static string ReorderCategoriesUrl
        {
            get { return BaseUrl + Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.ReorderCategories; }
        }

		#endregion

		#region Methods

		/// <summary>
		/// returnUrl is URL-encoded before it becomes a parameter value, so its own ?, &amp; and =
		/// characters don't break up the outer query. Unlike the Login property, the path handed to
		/// BuildUrlWithParams carries no BaseUrl.
		/// </summary>
		public static string GetLoginUrl(string returnUrl)
		{
			UrlParameters urlParameters = new UrlParameters(Config<BLL.Constants.UrlConstants>.Current.ReturnUrlParameterName, HttpUtility.UrlEncode(returnUrl));

			return BuildUrlWithParams(Config<UrlConstants>.Current.LoginPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension, urlParameters);
		}

		/// <summary>
		/// Produces the same string as the SelectPaymentMethodUrl property.
		/// </summary>
		public static string GetSelectPaymentMethodUrl()
		{
            return BaseUrl + Config<UrlConstants>.Current.SelectPaymentMethod + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

        public static string CustomerExportUrl
        { 
            // Uses a literal admin path rather than a configured page name, prefixed with the
            // application path.
            get { return BaseApplication.ApplicationPath + "Admin/CustomerExport.aspx"; }
        }

        public static string GoogleBaseXmlExportUrl
        {
            get { return BaseApplication.ApplicationPath + "Admin/GoogleBaseXmlExport.aspx"; }
        }

		/// <summary>
		/// The result has the shape SearchResults + separator + section + separator + page +
		/// extension, with the search words as query parameters. For example, a category search on
		/// page 3 with AllWordsString "red hat" gives .../SearchCategoriesSection/3 plus
		/// AllWordsSearchTypeParam=red+hat, because UrlEncode turns spaces into +.
		/// </summary>
		public static string GetSearchResultPageUrl(SearchRequest searchRequest, int currentPage, bool searchIsAdvanced)
		{
			string sectionName;
			// Only Category and ContentPage get their own sections. Every other EntityType,
			// products included, falls to the products section.
			switch (searchRequest.EntitySearchType)
			{
				case EntityType.Category:
					sectionName = Config<UrlConstants>.Current.SearchCategoriesSection;
					break;
				case EntityType.ContentPage:
					sectionName = Config<UrlConstants>.Current.SearchContentPagesSection;
					break;
				default:
					sectionName = Config<UrlConstants>.Current.SearchProductsSection;
					break;
			}

			UrlParameters urlParameters = new UrlParameters();
			// Empty or null strings add no parameter, so a request with all four word strings
			// empty gives a path with no search parameters. Each value is URL-encoded so spaces
			// and & stay inside a single value.
			if (!String.IsNullOrEmpty(searchRequest.LeastOneWordString))
			{
				urlParameters.Add(Config<UrlConstants>.Current.LeastOneWordSearchTypeParam, HttpUtility.UrlEncode(searchRequest.LeastOneWordString));
			}
			// The advanced search's other words go the same way.
			if (!String.IsNullOrEmpty(searchRequest.AllWordsString))
			{
				urlParameters.Add(Config<UrlConstants>.Current.AllWordsSearchTypeParam, HttpUtility.UrlEncode(searchRequest.AllWordsString));
			}
			if (!String.IsNullOrEmpty(searchRequest.ExactPhraseString))
			{
				urlParameters.Add(Config<UrlConstants>.Current.ExactPhraseSearchTypeParam, HttpUtility.UrlEncode(searchRequest.ExactPhraseString));
			}
			if (!String.IsNullOrEmpty(searchRequest.WithoutWordString))
			{
				urlParameters.Add(Config<UrlConstants>.Current.WithoutWordSearchTypeParam, HttpUtility.UrlEncode(searchRequest.WithoutWordString));
			}

			// currentPage is written as given, with no range check, so 0 or a negative number ends
			// up in the path unchanged.
			return BuildUrlWithParams(Config<UrlConstants>.Current.SearchResults
				+ Config<UrlConstants>.Current.DirectorySeparator + sectionName
				+ Config<UrlConstants>.Current.DirectorySeparator
				+ currentPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension,
				urlParameters
			);
		}

		/// <summary>
		/// The slug is lowercased with ToLower, and a null pageUrl throws a NullReferenceException.
		/// </summary>
		public static string GetContentPageUrl(string pageUrl)
		{
			return BaseUrl + Config<UrlConstants>.Current.ContentPageSection + pageUrl.ToLower() +
				Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}
		public static string GetContentPageUrl(ContentPage page)
		{
			// Uses the page's own Url as the slug, so it gets the same lowercasing.
			return GetContentPageUrl(page.Url);
		}

		public static string GetCategoryUrl(string url)
		{
			// Category slugs go under CategorySection, lowercased in the same way as content page
			// slugs.
			return BaseUrl + Config<UrlConstants>.Current.CategorySection + url.ToLower() + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		public static string GetCategoryUrl(Category category)
		{
            return GetCategoryUrl(category.Url);
        }

        /// <summary>
        /// Unlike the manufacturer, supplier and wish list pagers, this always writes the page
        /// segment, even for page 1. Page 1 therefore has a different address from
        /// GetCategoryUrl(category).
        /// </summary>
        public static string GetCategoryUrl(Category category, int currentPage)
		{
            return BaseUrl + Config<UrlConstants>.Current.CategorySection + category.Url.ToLower()
				+ Config<UrlConstants>.Current.DirectorySeparator
				+ currentPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		public static string GetTemplateCategoryUrl(Category category)
		{
			// SearchTemplateParam takes the place of a page number, and category.Url is used here
			// without lowercasing.
			return BaseUrl + Config<UrlConstants>.Current.CategorySection
				+ category.Url + Config<UrlConstants>.Current.DirectorySeparator
				+ Config<UrlConstants>.Current.SearchTemplateParam
				+ Config<BLL.Constants.UrlConstants>.Current.PageExtension;		 
		}

		public static string GetTemplateQuickSearchUrl()
		{
			// The parameters are concatenated onto the string, so the query text comes from
			// UrlParameters' own string form rather than from BuildUrlWithParams.
			UrlParameters urlParameters = new UrlParameters(Config<UrlConstants>.Current.PageRequestParam, Config<UrlConstants>.Current.SearchTemplateParam);

			return BaseUrl + Config<UrlConstants>.Current.QuickSearch + Config<BLL.Constants.UrlConstants>.Current.PageExtension + urlParameters;
		}

		public static string GetTemplateSearchResultsUrl()
		{
			UrlParameters urlParameters = new UrlParameters(Config<UrlConstants>.Current.PageRequestParam, Config<UrlConstants>.Current.SearchTemplateParam);

			return BaseUrl + Config<UrlConstants>.Current.SearchResults + Config<BLL.Constants.UrlConstants>.Current.PageExtension + urlParameters;
		}

        /// <summary>
        /// Only a null token is skipped. An empty string still adds TokenParam with an empty value,
        /// and the token is added without URL-encoding here.
        /// </summary>
        public static string GetDownloadFileUrl(string token)
        {
            UrlParameters urlParameters = new UrlParameters();
            if (token != null)
            {
                urlParameters.Add(Config<UrlConstants>.Current.TokenParam, token);
            }

            return BaseUrl + Config<UrlConstants>.Current.DownloadFiles
                + Config<BLL.Constants.UrlConstants>.Current.PageExtension + urlParameters;
        }

		public static string GetDownloadFileUrl(int? productFileID)
		{
			UrlParameters urlParameters = new UrlParameters();
			// With no id the URL is the bare download page; otherwise ProductFileParam carries the
			// id's decimal digits.
			if (productFileID.HasValue)
			{
				urlParameters.Add(Config<UrlConstants>.Current.ProductFileParam, productFileID.ToString());
			}

			return BaseUrl + Config<UrlConstants>.Current.DownloadFiles
				+ Config<BLL.Constants.UrlConstants>.Current.PageExtension + urlParameters;
		}

		/// <summary>
		/// Manufacturer slugs are lowercased under ManufacturerSection.
		/// </summary>
		public static string GetManufacturerUrl(Manufacturer manufacturer)
		{
			return BaseUrl + Config<UrlConstants>.Current.ManufacturerSection + manufacturer.Url.ToLower() + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		public static string GetManufacturerUrl(Manufacturer manufacturer, int currentPage)
		{
			string url;
			// Page 1 reuses the unpaged URL, so the first page has a single address. Later pages
			// add separator + number. For example, slug "Tools" on page 2 gives
			// ManufacturerSection + "tools" + separator + "2" + extension.
			if (currentPage == 1)
			{
				url = GetManufacturerUrl(manufacturer);
			}
			else
			{
				url = BaseUrl + Config<UrlConstants>.Current.ManufacturerSection + manufacturer.Url.ToLower()
					+ Config<UrlConstants>.Current.DirectorySeparator
					+ currentPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
			}

			return url;
		}

		public static string GetSupplierUrl(Supplier supplier)
		{
			return BaseUrl + Config<UrlConstants>.Current.SupplierSection + supplier.Url.ToLower()
				+ Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		public static string GetSupplierUrl(Supplier supplier, int currentPage)
		{
			string url;
			// Follows the same page 1 rule as manufacturers: the first page uses the unpaged
			// supplier URL.
			if (currentPage == 1)
			{
				url = GetSupplierUrl(supplier);
			}
			else
			{
				url = BaseUrl + Config<UrlConstants>.Current.SupplierSection + supplier.Url.ToLower()
					+ Config<UrlConstants>.Current.DirectorySeparator
					+ currentPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
			}

			return url;
		}

		public static string GetWishListUrl(int currentPage)
		{
			string url;

			// Page 1 maps to the plain WishListUrl, and other pages append separator + number
			// after the WishList segment.
			if (currentPage == 1)
			{
				url = WishListUrl;
			}
			else
			{
				url = BaseUrl + Config<UrlConstants>.Current.WishList
				+ Config<UrlConstants>.Current.DirectorySeparator
				+ currentPage + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
			}

			return url;
		}

		public static string GetProductDetailsUrl(string url)
		{
            // Plain product slug under ProductsSection, lowercased.
            return BaseUrl + Config<UrlConstants>.Current.ProductsSection + url.ToLower() + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		/// <summary>
		/// Loads the product through Factory. When none is found it throws an HttpException with
		/// status 404, so request handling treats an unknown id as not found. The message shows the
		/// id, which is blank when productID is null.
		/// </summary>
		public static string GetProductDetailsUrl(int? productID)
		{
			Product product = Factory<Product>.Current.GetByID(productID);

			if (product != null)
			{
				return GetProductDetailsUrl(product);
			}

			throw new HttpException(404, String.Format("Product can not be found (id = {0}).", productID));
		}

		/// <summary>
		/// The order of checks chooses the section: kit first, then gift voucher, then
		/// subscription, otherwise plain products. A product with more than one flag set gets the
		/// first section that matches.
		/// </summary>
		public static string GetProductDetailsUrl(Product product)
		{
			if (product.IsKit)
			{
				return GetProductKitDetailsUrl(product);
			}

			if (product.IsGiftVoucher)
			{
				return GetGiftVoucherDetailsUrl(product);
			}

			if (product.IsSubscription)
			{
				return GetSubscriptionDetailsUrl(product);
			}

			return GetProductDetailsUrl(product.Url);
		}

        /// <summary>
        /// Nests the product under its category as CategorySection + category + separator +
        /// ProductsSection + product + extension, with both slugs lowercased. For example, "Hats"
        /// and "Red-Cap" give .../hats/ + ProductsSection + "red-cap".
        /// </summary>
        public static string GetProductDetailsUrl(string productUrl, string categoryUrl)
        {
            return BaseUrl + Config<UrlConstants>.Current.CategorySection + categoryUrl.ToLower()
                + Config<UrlConstants>.Current.DirectorySeparator + Config<UrlConstants>.Current.ProductsSection
                + productUrl.ToLower() + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
        }

        /// <summary>
        /// The product is required and the category is optional. An unknown category falls back to
        /// the product-only URL, while an unknown product raises a 404.
        /// </summary>
        public static string GetProductDetailsUrl(int? productID, int? categoryID)
		{
			Product product = Factory<Product>.Current.GetByID(productID);
			Category category = Factory<Category>.Current.GetByID(categoryID);

			if (product != null)
			{
                return (category != null) ? GetProductDetailsUrl(product, category) : GetProductDetailsUrl(product);
			}

			throw new HttpException(404, String.Format("Product can not be found (id = {0}).", productID));
		}

		/// <summary>
		/// Only kits get their own section under a category. Any other product, gift vouchers and
		/// subscriptions included, is nested as a plain product.
		/// </summary>
		public static string GetProductDetailsUrl(Product product, Category category)
		{
		    if (product.IsKit)
		    {
		        return GetProductKitDetailsUrl(product, category);
		    }

		    return GetProductDetailsUrl(product.Url, category.Url);
		}

		public static string GetProductKitDetailsUrl(string url)
		{
            // Kit slugs go under ProductKitsSection, lowercased.
            return BaseUrl + Config<UrlConstants>.Current.ProductKitsSection + url.ToLower() + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		/// <summary>
		/// Doesn't check IsKit, so any product id found produces a URL in the kit section. A
		/// missing one raises a 404.
		/// </summary>
		public static string GetProductKitDetailsUrl(int? productID)
		{
			Product product = Factory<Product>.Current.GetByID(productID);

			if (product != null)
			{
				return GetProductKitDetailsUrl(product);
			}

			throw new HttpException(404, String.Format("Product can not be found (id = {0}).", productID));
		}

		public static string GetProductKitDetailsUrl(Product product)
		{
			return GetProductKitDetailsUrl(product.Url);
		}

	    /// <summary>
	    /// The category-nested kit path has the same shape as the nested product path, but with
	    /// ProductKitsSection.
	    /// </summary>
	    public static string GetProductKitDetailsUrl(string productUrl, string categoryUrl)
	    {
            return BaseUrl + Config<UrlConstants>.Current.CategorySection + categoryUrl.ToLower()
                + Config<UrlConstants>.Current.DirectorySeparator + Config<UrlConstants>.Current.ProductKitsSection
                + productUrl.ToLower() + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
	    }

        /// <summary>
        /// Uses the same fallback as the product version: a missing category drops to the unnested
        /// kit URL.
        /// </summary>
        public static string GetProductKitDetailsUrl(int? productID, int? categoryID)
		{
			Product product = Factory<Product>.Current.GetByID(productID);
			Category category = Factory<Category>.Current.GetByID(categoryID);

			if (product != null)
			{
                return (category != null) ? GetProductKitDetailsUrl(product, category) : GetProductKitDetailsUrl(product);
			}

			throw new HttpException(404, String.Format("Product can not be found (id = {0}).", productID));
		}

        public static string GetProductKitDetailsUrl(Product product, Category category)
		{
            return GetProductKitDetailsUrl(product.Url, category.Url);
		}

		public static string GetSubscriptionDetailsUrl(string url)
		{
			// Subscription slugs go under SubscriptionsSection, lowercased.
			return BaseUrl + Config<UrlConstants>.Current.SubscriptionsSection + url.ToLower() + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		/// <summary>
		/// Loads by id and raises a 404 when nothing is found, without checking IsSubscription.
		/// </summary>
		public static string GetSubscriptionDetailsUrl(int? productID)
		{
			Product product = Factory<Product>.Current.GetByID(productID);

			if (product != null)
			{
				return GetSubscriptionDetailsUrl(product);
			}

			throw new HttpException(404, String.Format("Product can not be found (id = {0}).", productID));
		}

		public static string GetSubscriptionDetailsUrl(Product product)
		{
			return GetSubscriptionDetailsUrl(product.Url);
		}

        public static string GetSubscriptionDetailsUrl(string productUrl, string categoryUrl)
        {
            return BaseUrl + Config<UrlConstants>.Current.CategorySection + categoryUrl.ToLower()
                + Config<UrlConstants>.Current.DirectorySeparator + Config<UrlConstants>.Current.SubscriptionsSection
                + productUrl.ToLower() + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
        }

        /// <summary>
        /// A missing category falls back to the unnested subscription URL, and a missing product
        /// raises a 404.
        /// </summary>
        public static string GetSubscriptionDetailsUrl(int? productID, int? categoryID)
        {
            Product product = Factory<Product>.Current.GetByID(productID);
            Category category = Factory<Category>.Current.GetByID(categoryID);

            if (product != null)
            {
                return (category != null) ? GetSubscriptionDetailsUrl(product, category) : GetSubscriptionDetailsUrl(product);
            }

            throw new HttpException(404, String.Format("Product can not be found (id = {0}).", productID));
        }

        public static string GetSubscriptionDetailsUrl(Product product, Category category)
        {
            return GetSubscriptionDetailsUrl(product.Url, category.Url);
        }

		public static string GetGiftVoucherDetailsUrl(string url)
		{
            // Gift voucher slugs go under VouchersSection, lowercased.
            return BaseUrl + Config<UrlConstants>.Current.VouchersSection + url.ToLower() + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		public static string GetGiftVoucherDetailsUrl(int? productID)
		{
			Product product = Factory<Product>.Current.GetByID(productID);

			if (product != null)
			{
				return GetGiftVoucherDetailsUrl(product);
			}

			throw new HttpException(404, String.Format("Product can not be found (id = {0}).", productID));
		}

		public static string GetGiftVoucherDetailsUrl(Product product)
		{
			return GetGiftVoucherDetailsUrl(product.Url);
		}

        public static string GetGiftVoucherDetailsUrl(string productUrl, string categoryUrl)
        {
            return BaseUrl + Config<UrlConstants>.Current.CategorySection + categoryUrl.ToLower()
                + Config<UrlConstants>.Current.DirectorySeparator + Config<UrlConstants>.Current.VouchersSection
                + productUrl.ToLower() + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
        }

        /// <summary>
        /// Uses the same lookup and fallback as the other nested overloads: the category is
        /// optional and the product is required.
        /// </summary>
        public static string GetGiftVoucherDetailsUrl(int? productID, int? categoryID)
        {
            Product product = Factory<Product>.Current.GetByID(productID);
            Category category = Factory<Category>.Current.GetByID(categoryID);

            if (product != null)
            {
                return (category != null) ? GetGiftVoucherDetailsUrl(product, category) : GetGiftVoucherDetailsUrl(product);
            }

            throw new HttpException(404, String.Format("Product can not be found (id = {0}).", productID));
        }

        public static string GetGiftVoucherDetailsUrl(Product product, Category category)
        {
            return GetGiftVoucherDetailsUrl(product.Url, category.Url);
        }

		public static string GetBasketUrl(Uri currentUrl)
		{
			// Uses the Uri's string form as the return address.
			return GetBasketUrl(currentUrl.ToString());
		}

		public static string GetBasketUrl(string currentUrl)
		{
			UrlParameters urlParms = new UrlParameters();
			// The current page address is URL-encoded into the return parameter, so it survives as
			// one value inside the basket URL's query.
			urlParms.Add(Config<BLL.Constants.UrlConstants>.Current.ReturnUrlParameterName, HttpUtility.UrlEncode(currentUrl));

			return BuildUrlWithParams(Config<UrlConstants>.Current.Basket + Config<BLL.Constants.UrlConstants>.Current.PageExtension, urlParms);
		}

		public static string GetCompareUrl(IEnumerable<string> urls)
		{
			return GetCompareUrl(urls, null);
		}

		/// <summary>
		/// Shape: ProductCompare + separator + joined product titles + extension. The list is
		/// encoded by PrepareProductUrls.
		/// </summary>
		public static string GetCompareUrl(IEnumerable<string> urls, string exclude)
		{
            return BaseUrl + Config<UrlConstants>.Current.ProductCompare
			       + Config<UrlConstants>.Current.DirectorySeparator + PrepareProductUrls(urls, exclude)
                       + Config<BLL.Constants.UrlConstants>.Current.PageExtension;
		}

		public static string GetCompareUrl()
		{
			// An empty string as exclude removes only titles that are themselves empty, so in
			// practice the whole list is kept.
			return GetCompareUrl(string.Empty);
		}

		public static string GetCompareUrl(string exclude)
		{
			// The title list comes from the ProductCompareRequest resolved from the IoC container,
			// so that object's Urls decide what is compared.
			ProductCompareRequest request = IoC.Resolve<ProductCompareRequest>();

			return GetCompareUrl(request.Urls, exclude);
		}

		#endregion

		/// <summary>
		/// Service endpoints are BaseUrl + a configured path, with no page extension added.
		/// </summary>
		public static string BasketServiceUrl
		{
            get { return BaseUrl + Config<UrlConstants>.Current.BasketServiceUrl; }
		}

		public static string CaptchaServiceUrl
		{
            get { return BaseUrl + Config<UrlConstants>.Current.CaptchaServiceUrl; }
		}

		public static string ReviewServiceUrl
		{
            get { return BaseUrl + Config<UrlConstants>.Current.ReviewServiceUrl; }
		}

		public static string MenuServiceUrl
		{
            get { return BaseUrl + Config<UrlConstants>.Current.MenuServiceUrl; }
		}

		public static string ForgotPasswordServiceUrl
		{
            get { return BaseUrl + Config<UrlConstants>.Current.ForgotPasswordServiceUrl; }
		}

		public static string SendLinkToFriendServiceUrl
		{
            get { return BaseUrl + Config<UrlConstants>.Current.SendLinkToFriendServiceUrl; }
		}

		public static string TaskServiceUrl
		{
            get { return BaseUrl + Config<UrlConstants>.Current.TaskServiceUrl; }
		}

		public static string AttributeValuesServiceUrl
		{
            get { return BaseUrl + Config<UrlConstants>.Current.AttributeValuesServiceUrl; }
		}

		public static string ProductKitServiceUrl
		{
			get { return BaseUrl + Config<UrlConstants>.Current.ProductKitServiceUrl; }
		}

		public static string WishListServiceUrl
		{
            get { return BaseUrl + Config<UrlConstants>.Current.WishListServiceUrl; }
		}

		public static string ProductInfoTemplateUrl
		{
			// Each client template URL goes through GetTemplateUrl with its configured file name.
			get { return GetTemplateUrl(Config<JSConstants>.Current.ProductInfoTemplate); }
		}

		public static string ReviewListingTemplateUrl
		{
			get { return GetTemplateUrl(Config<JSConstants>.Current.ReviewListingTemplate); }
		}

		public static string ReviewPaginatorTemplateUrl
		{
			get { return GetTemplateUrl(Config<JSConstants>.Current.ReviewPaginatorTemplate); }
		}

		public static string ReviewEditorTemplateUrl
		{
			get { return GetTemplateUrl(Config<JSConstants>.Current.ReviewEditorTemplate); }
		}

		public static string MainMenuTemplateUrl
		{
			get { return GetTemplateUrl(Config<JSConstants>.Current.MainMenuTemplate); }
		}

		public static string BasketContentTemplateUrl
		{
			get { return GetTemplateUrl(Config<JSConstants>.Current.BasketContentTemplate); }
		}

		public static string BasketViewTemplateUrl
		{
			get { return GetTemplateUrl(Config<JSConstants>.Current.BasketViewTemplate); }
		}

		public static string BasketGetStartedTemplateUrl
		{
			get { return GetTemplateUrl(Config<JSConstants>.Current.BasketGetStartedTemplate); }
		}

		public static string ForgotPasswordTemplateUrl
		{
			get { return GetTemplateUrl(Config<JSConstants>.Current.ForgotPasswordTemplate); }
		}

		public static string SendLinkToFriendTemplateUrl
		{
			get { return GetTemplateUrl(Config<JSConstants>.Current.SendLinkToFriendTemplate); }
		}

		private static string GetTemplateUrl(string templateFileName)
		{
			// The path template is a format string: {0} receives BaseUrl and {1} the template file
			// name, and the template decides where each appears.
			return string.Format(Config<UrlConstants>.Current.JSTemplatesPathTemplate,
				BaseUrl,
				templateFileName
			);
		}

		/// <summary>
		/// Joins the titles into one segment. Spaces become underscores, each title is
		/// HTML-encoded, and UrlItemsSeparator goes between items. For example, ["Red Hat", "Blue
		/// Cap"] with exclude "Blue Cap" gives "Red_Hat"; with no exclude it gives "Red_Hat" +
		/// separator + "Blue_Cap".
		/// </summary>
		public static string PrepareProductUrls(IEnumerable<string> titles, string exclude)
		{
			var urls = new System.Text.StringBuilder();
			foreach (string title in titles)
			{
				// string.Equals is ordinal and case-sensitive, and returns false for a null
				// exclude, so null keeps every title. A null title in the list throws a
				// NullReferenceException.
				if (!title.Equals(exclude))
				{
					// The separator is written only before the second and later kept items, so the
					// result has no leading or trailing separator, and excluded titles leave no
					// empty gap.
					if (urls.Length > 0)
					{
						urls.Append(Config<UrlConstants>.Current.UrlItemsSeparator);
					}
					urls.Append(HttpUtility.HtmlEncode(title.Replace(" ", "_")));
				}
			}

			return urls.ToString();
		}

		public static string PrepareProductUrls(IEnumerable<string> titles)
		{
			return PrepareProductUrls(titles, null);
		}

		/// <summary>
		/// Reverses PrepareProductUrls but splits on UrlItemsDecodedSeparator, a separate setting
		/// from the UrlItemsSeparator used for joining. Because every underscore turns back into a
		/// space, a title that originally contained an underscore does not come back unchanged.
		/// </summary>
		public static IEnumerable<string> ParseProductUrls(string token)
		{
			// ToCharArray makes each character of the separator setting a delimiter of its own. An
			// empty token yields a single empty title.
			var productUrls = token.Split(Config<UrlConstants>.Current.UrlItemsDecodedSeparator.ToCharArray());
			// Select is lazy: titles are decoded only when the result is enumerated, and again on
			// every enumeration.
			return productUrls.Select(title => HttpUtility.HtmlDecode(title).Replace("_", " "));
		}
	}
}
