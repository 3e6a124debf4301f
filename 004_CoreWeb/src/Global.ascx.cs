/*
 * Sets up process-wide services for the web application and runs checks on every request. Static
 * properties create shared objects lazily on first access: resource managers, the admin URL
 * factory, entity storage, the data mapping factory and the currency rates manager, two of them
 * under a lock. Application_Start registers the site's types in the IoC container and
 * Application_End resets it, while Init adds the search auto-complete service for each application
 * instance. Each request first decides setup mode from an indicator file, then connects to the
 * database if required, and outside setup mode wires the payment check commands once per process,
 * re-evaluating them whenever a site option is saved.
 */
using System;

using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;

using norteNia.Core.Format;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.Integration.Payments;
using Core.DataMapping;
using Core.DataMapping.Export.Excel;
using Core.DBO.Entity.Products;
using Core.DBO.Static;
using Core.DBO.Entity.Security.Config;
using Core.DBO.Service.Products;
using Core.DBO.Service.Security;
using Core.Web.Constants;
using Core.Web.Objects.Currencies;
using Core.Web.Objects.EntityUrls;
using Core.Web.Objects.EntityUrls.Config;
using Core.Web.Objects.Payment;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Service.SiteOptions;
using norteNia.Core.EventArguments;
using Core.DBO.Entity.Security;
using Core.Web.Constants.UI;

using norteNia.Integration.Lucene.Utility;
using Core.DBO.Service.Attributes;
using Core.DBO.Entity.Attributes;
using Core.Web.Controls.Common;
using Core.DBO.Entity.Customers;

using norteNia.BLL.Web.UrlBuilding;
using Core.Web.Objects.Security;
using Core.Web;
using Core.Web.Objects.Presentation;
using System.Collections.Generic;
using System.Web.SessionState;
using System.IO;
using Unity;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Core.Web.Objects.Web;



namespace Core.Web
{
    public class Global : BaseApplication
    {

        #region Properties



        /// <summary>
        /// Created on first access from the admin resources file. The path is mapped through
        /// HttpContext.Current, so outside a request the getter returns null and tries again on the
        /// next access.
        /// </summary>
        private static ResourcesManager backEndResourceManager;
        public static ResourcesManager BackEndResourceManager
        {
            get
            {
                if (backEndResourceManager == null && HttpContext.Current != null)
                {
                    backEndResourceManager = new ResourcesManager(HttpContext.Current.Server.MapPath("~/Admin/Files/ResourcesConfig.xml"));
                }

                return backEndResourceManager;
            }
        }

        /// <summary>
        /// Same lazy pattern as the back-end manager, but it reads the resources file of the public
        /// site.
        /// </summary>
        private static ResourcesManager frontEndResourceManager;
        public static ResourcesManager FrontEndResourceManager
        {
            get
            {
                if (frontEndResourceManager == null && HttpContext.Current != null)
                {
                    frontEndResourceManager = new ResourcesManager(HttpContext.Current.Server.MapPath("~/Files/ResourcesConfig.xml"));
                }

                return frontEndResourceManager;
            }

        }

        /// <summary>
        /// Built eagerly by the static initializer and shared by every request: a validator cache
        /// wrapped around a configurator that uses an entity property provider.
        /// </summary>
        private static readonly norteNia.Validation.IValidatorConfigurator validationCache =
            new norteNia.Integration.Validation.EntityValidatorsCache(
            new norteNia.Integration.Validation.Configurator(new norteNia.Integration.Validation.EntityPropertyProvider())); 

        public static norteNia.Validation.IValidatorConfigurator ValidationCache
        {
            get { return validationCache; }
        }

        private static AbstractEntityUrlFactory adminUrlFactory;

        public static AbstractEntityUrlFactory AdminUrlFactory
        {
            get
            {
                // The choice is read from config only on first access. Because the field is
                // static, later config changes have no effect until the process restarts.
                if (adminUrlFactory == null)
                {
                    // Directory url factory will create an urls which are relative to the
                    // physical location of application. This can help in developing.
                    // Aspx url factory will create an urls which are relative to entity manager class
                    // and produce concise and clean from aspx references urls. In such a way you can
                    // easly rename your managers or put it in any folder.
                    if (Config<EntityUrlsConfig>.Current.AllowDirectoryClientUrls)
                    {
                        adminUrlFactory = new DirectoryUrlFactory();
                    }
                    else
                    {
                        adminUrlFactory = new AspxUrlFactory();
                    }
                }

                return adminUrlFactory;
            }
        }

        public override norteNia.Core.Utilities.IToolTipProvider ToolTipProvider
        {
            get { return Objects.Controls.PritenoTooltipProvider.Current; }
        }

        /// <summary>
        /// Rebuilds the raw request URL, lower-cased, relative to the application path. Example:
        /// application path "/shop" and raw URL "/Shop/Cart.aspx?Id=5" become
        /// "/shop/cart.aspx?id=5". Stripping "/shop/" (6 characters) leaves "cart.aspx?id=5", which
        /// is then prefixed with the ApplicationPath member. The query string is lower-cased as
        /// well.
        /// </summary>
        public override string FullRawUrl
        {
            get
            {
                string page = Request.RawUrl.ToLower();

                if (page.StartsWith(Request.ApplicationPath.ToLower()))
                {
                    // A root application path is just "/". Removing Length + 1 characters there
                    // would also cut off the first character of the page name.
                    if (Request.ApplicationPath.Length == 1)
                    {
                        page = page.Remove(0, 1);
                    }
                    else
                    {
                        page = page.Remove(0, Request.ApplicationPath.Length + 1);
                    }
                }

                page = ApplicationPath + page;

                return page;
            }
        }

        private static readonly IRedirectionParametersManager redirectionParametersManager = new SessionRedirectionManager();
        public static IRedirectionParametersManager RedirectionParametersManager
        {
            get { return Global.redirectionParametersManager; }
        }

        /// <summary>
        /// Starts true. Setup mode sets it to false, and then BeginRequest does not connect to the
        /// database.
        /// </summary>
        private static bool databaseRequired = true;
        public static bool DatabaseRequired
        {
            get { return databaseRequired; }
            set { databaseRequired = value; }
        }

        /// <summary>
        /// Recomputed at the start of every request. As a static field, it holds the value from the
        /// most recent request.
        /// </summary>
        private static bool isSetupMode;
        public static bool IsSetupMode
        {
            get { return isSetupMode; }
        }

        /// <summary>
        /// Guards the lazy creation below, so concurrent first requests cannot create two storages.
        /// </summary>
        static object entityStorageSyncRoot = new object();
        private static IEntityStorage entityStorage;
        public static IEntityStorage EntityStorage
        {
            get
            {
                lock (entityStorageSyncRoot)
                {
                    if (entityStorage == null)
                    {
                        entityStorage = new Objects.SessionEntityStorage();
                    }

                    return entityStorage;
                }
            }
        }

        private static IDataMappingFactory dataMappingFactory;
        public static IDataMappingFactory DataMappingFactory
        {
            get
            {
                if (dataMappingFactory == null)
                {
                    ExcelFormatProvider formatProvider = new ExcelFormatProvider();
                    dataMappingFactory = new ExcelDataMappingFactory(formatProvider);
                }

                return dataMappingFactory;
            }
        }

        /// <summary>
        /// The site ID is kept per session and seeded with 1 the first time a session reads it. The
        /// cast expects an int under this key.
        /// </summary>
        public override int SiteID
        {
            get
            {
                if (Session[Config<SessionKeys>.Current.SessionSiteIDKey] == null)
                {
                    Session[Config<SessionKeys>.Current.SessionSiteIDKey] = 1;
                }

                return (int)Session[Config<SessionKeys>.Current.SessionSiteIDKey];
            }
        }

        #region Currency

        private static object currencyManagerSyncRoot = new object();
        private static ICurrencyRatesManager currencyRatesManager;
        public static ICurrencyRatesManager CurrencyRatesManager
        {
            get
            {
                // The lock covers both the null check and the creation. If creation succeeds, the
                // provider factory runs only once per process, even when several first requests
                // arrive together.
                lock (currencyManagerSyncRoot)
                {
                    if (currencyRatesManager != null)
                    {
                        return currencyRatesManager;
                    }

                    ICurrencyRatesProvider ratesProvider = CurrencyRatesProviderFactory.Instance.CreateCurrencyRatesProvider();
                    currencyRatesManager = new CurrencyRatesManager(ratesProvider);

                    return currencyRatesManager;
                }
            }
        }



        #endregion 

        #endregion //Properties


        #region Events

        /// <summary>
        /// Each instance of the application has its own auto-completion services: the search boxes'
        /// keywords (SearchAutoCompleteTextBox) are served by every one.
        /// </summary>
        public override void Init()
        {
            base.Init();
            AutoCompleteProvider.RegisterService(Config<JSConstants>.Current.SearchAutoCompleteServiceKey,
                Core.DBO.Service.AutoCompletionKeywords.AutoCompletionKeywordsService.Instance);
        }

        protected override void Application_Start(object sender, EventArgs e)
        {
            base.Application_Start(sender, e);
            // The base start-up runs first, then the types are registered in the shared container,
            // which Application_End resets, and then the index path is initialised.
            RegisterTypes(norteNia.Core.IoC.IoC.Container);
            IndexPath.Initialize();
        }

        /// <summary>
        /// The site's implementations of the types the parts resolve from the IoC container; the
        /// core registers its own (formatters, property accessor, ...) when the container is made.
        /// </summary>
        public static void RegisterTypes(IUnityContainer container)
        {
            container.RegisterType<norteNia.Core.Currency.ICurrencyProvider, Core.BLL.Currency.CoreCurrencyProvider>();
            container.RegisterType<norteNia.Core.Currency.ICurrencyConverter, Core.BLL.Currency.CoreCurrencyConverter>();
            // Registered as a factory, so each resolve creates a new WebApplicationContext instead
            // of reusing one.
            container.RegisterFactory<norteNia.Core.Config.IApplicationContext>(c => new WebApplicationContext());
            container.RegisterType<Core.DBO.Entity.ISearchableItem, Core.BLL.Searching.DefaultSearchableItem>();
            // Each resolve builds a fresh LuceneIndexer with its own document converter and search
            // index.
            Unity.UnityContainerExtensions.RegisterFactory<norteNia.Core.Search.ISeacrhIndexer<Core.DBO.Entity.ISearchableItem>>(container,
                c => new norteNia.Integration.Lucene.Index.LuceneIndexer<Core.DBO.Entity.ISearchableItem>
                {
                    DocumentConverter = new Core.BLL.Searching.CoreDocumentConverter(),
                    SearchIndex = new Core.BLL.Searching.Index.CoreSearchIndex()
                });
            container.RegisterType<Core.BLL.Searching.ISimpleEntitySearcher, Core.BLL.Searching.Searchers.LuceneEntitiesSearcher>();
            container.RegisterType<IGoogleCheckoutRequestBuilder, UKGoogleCheckoutRequestBuilder>();
            // The products being compared belong to the visitor's session.
            container.RegisterFactory<Core.BLL.Comparing.ProductCompareRequest>(c => SessionInstance<Core.BLL.Comparing.ProductCompareRequest>());
            container.RegisterFactory<Core.BLL.Comparing.ProductCompareSummary>(c => SessionInstance<Core.BLL.Comparing.ProductCompareSummary>());

            // Named, so that ResolveAll gives every listener.
            container.RegisterType<Core.BLL.Logging.IEntityChangeListener, Core.BLL.Logging.Loggers.CategoryDatabaseLogger>("Category");
            container.RegisterType<Core.BLL.Logging.IEntityChangeListener, Core.BLL.Logging.Loggers.ContentPageDatabaseLogger>("ContentPage");
            container.RegisterType<Core.BLL.Logging.IEntityChangeListener, Core.BLL.Logging.Loggers.CustomerDatabaseLogger>("Customer");
            container.RegisterType<Core.BLL.Logging.IEntityChangeListener, Core.BLL.Logging.Loggers.MediaFileDatabaseLogger>("MediaFile");
            container.RegisterType<Core.BLL.Logging.IEntityChangeListener, Core.BLL.Logging.Loggers.PaymentOrderDatabaseLogger>("PaymentOrder");
            container.RegisterType<Core.BLL.Logging.IEntityChangeListener, Core.BLL.Logging.Loggers.ProductDatabaseLogger>("Product");
            container.RegisterType<Core.BLL.Logging.IEntityChangeListener, Core.BLL.Logging.Loggers.ProductImageDatabaseLogger>("ProductImage");
        }

        /// <summary>
        /// Returns the T kept in the current session under the type's full name, creating and
        /// storing one on first use, so each visitor has one instance per session. It reads
        /// HttpContext.Current.Session, so the comparison types registered with it can only be
        /// resolved during a request that has session state.
        /// </summary>
        private static T SessionInstance<T>() where T : class, new()
        {
            System.Web.SessionState.HttpSessionState session = HttpContext.Current.Session;
            T instance = session[typeof(T).FullName] as T;
            if (instance == null)
            {
                instance = new T();
                session[typeof(T).FullName] = instance;
            }
            return instance;
        }

        protected override void Application_BeginRequest(object sender, EventArgs e)
        {
            base.Application_BeginRequest(sender, e);

            // The indicator file is checked on every request, so creating or deleting it switches
            // modes without a restart.
            isSetupMode = CheckSetupMode();


            if (isSetupMode)
            {
                databaseRequired = false;

                // Only page requests are redirected, so other resources still load. The setup page
                // itself is excluded so it does not redirect to itself.
                if (Request.Path.EndsWith(Config<UrlConstants>.Current.PageExtension) &&
                    !norteNia.BLL.Utilities.RequestParamParser.IsCurrent(UrlBuilder.SetupPage))
                {
                    Context.Response.Redirect(UrlBuilder.SetupPage);
                }

            }

            // In setup mode databaseRequired was just cleared, so no connection is attempted.
            if (DatabaseRequired)
            {
                Database.Current.Connect();
            }

            if (!isSetupMode)
            {
                // Payment setup reads site options, so it only runs outside setup mode, once connected.
                InitializePaymentHandler();
            }
        }

        protected override void Application_End(object sender, EventArgs e)
        {

            // Clears the container registrations; Application_Start registers them again when the
            // application restarts.
            norteNia.Core.IoC.IoC.Reset();
        }

        #endregion

        #region Methods


        private bool CheckSetupMode()
        {

            // Setup mode means the indicator file exists. Its name is appended directly to the
            // path mapped from the base virtual URL.
            return File.Exists(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl) + Config<Constants.Constants>.Current.SetupIndicatorFile);
        }

        #region Payment

        /// <summary>
        /// Static, so the payment wiring runs once per process rather than once per application
        /// instance.
        /// </summary>
        static bool isPaymentInitialized;

        private void InitializePaymentHandler()
        {
            if (!IsSetupMode && !isPaymentInitialized)
            {
                PaymentHandler.HomePageUrl = UrlBuilder.Home;
                PaymentHandler.ThankYouUrlBuilder = new ThankYouPageUrlBuilder(UrlBuilder.GetThankYouPageUrl);

                // Each of options 20, 21, 22 and 27 is passed to its check method, which acts only
                // when the option ID equals the one it expects.
                CheckPayPalEnabled(SiteOptionsCollection.Instance[20]);
                CheckWorldPayEnabled(SiteOptionsCollection.Instance[21]);
                CheckProtXEnabled(SiteOptionsCollection.Instance[22]);
                CheckChronoPayEnabled(SiteOptionsCollection.Instance[27]);

                // Subscribing inside the once-only block attaches the handler a single time. Later
                // saves of any site option re-run all four checks.
                SiteOptionService.Instance.EntitySaved += new EventHandler<EventArgs<SiteOption>>(SiteOptionsChangeHandler);

                isPaymentInitialized = true;
            }
        }

        /// <summary>
        /// Every saved option goes to all four checks. Each check ignores IDs other than its own,
        /// so only the matching payment command changes.
        /// </summary>
        void SiteOptionsChangeHandler(object sender, EventArgs<SiteOption> e)
        {
            CheckPayPalEnabled(e.Item);
            CheckWorldPayEnabled(e.Item);
            CheckProtXEnabled(e.Item);
            CheckChronoPayEnabled(e.Item);
        }

        /// <summary>
        /// Register paypal command in PaymentHandler or remove it if PayPal is disabled
        /// </summary>
        /// <param name="option">A value which defines whether paypal support allowed.</param>
        private void CheckPayPalEnabled(SiteOption option)
        {
            // Acts only on option 20. A value ID of 2 registers the PayPal command; any other
            // value, or no value at all, unregisters it.
            if (option.SiteOptionID == 20 && option.SiteOptionID.HasValue)
            {
                if (option.SiteOptionValue != null && option.SiteOptionValue.SiteOptionValueID == 2)
                {
                    PaymentHandler.RegisterCheckPaymentCommand(PaymentTypes.PayPal.ToString(), new PayPalCheckPaymentCommand());
                }
                else
                {
                    PaymentHandler.UnregisterCheckPaymentCommand(PaymentTypes.PayPal.ToString());
                }
            }
        }


        /// <summary>
        /// Register WorldPay command in PaymentHandler or remove it if WorldPay is disabled
        /// </summary>
        /// <param name="option">A value which defines whether WorldPay support allowed.</param>
        private void CheckWorldPayEnabled(SiteOption option)
        {
            if (option.SiteOptionID == 21 && option.SiteOptionID.HasValue)
            {
                if (option.SiteOptionValue != null && option.SiteOptionValue.SiteOptionValueID == 2)
                {
                    // WorldPay is registered with the emulator check command, not a
                    // WorldPay-specific one.
                    PaymentHandler.RegisterCheckPaymentCommand(PaymentTypes.WorldPay.ToString(), new EmulatorCheckPaymentCommand());

                }
                else
                {
                    PaymentHandler.UnregisterCheckPaymentCommand(PaymentTypes.WorldPay.ToString());
                }
            }
        }



        /// <summary>
        /// Register ProtX command in PaymentHandler or remove it if ProtX is disabled
        /// </summary>
        /// <param name="option">A value which defines whether ProtX support is allowed.</param>
        private void CheckProtXEnabled(SiteOption option)
        {
            if (option.SiteOptionID == 22 && option.SiteOptionID.HasValue)
            {
                if (option.SiteOptionValue != null && option.SiteOptionValue.SiteOptionValueID == 2)
                {
                    PaymentHandler.RegisterCheckPaymentCommand(PaymentTypes.ProtX.ToString(), new ProtXCheckPaymentCommand());
                }
                else
                {
                    PaymentHandler.UnregisterCheckPaymentCommand(PaymentTypes.ProtX.ToString());
                }
            }
        }



        /// <summary>
        /// Register chronopay command in PaymentHandler or remove it if chronopay is disabled
        /// </summary>
        /// <param name="option">A value which defines whether chronopay support allowed.</param>
        private void CheckChronoPayEnabled(SiteOption option)
        {
            if (option.SiteOptionID == 27 && option.SiteOptionID.HasValue)
            {
                if (option.SiteOptionValue != null && option.SiteOptionValue.SiteOptionValueID == 2)
                {
                    PaymentHandler.RegisterCheckPaymentCommand(PaymentTypes.ChronoPay.ToString(), new ChronoPayCheckPaymentCommand());
                }
                else
                {
                    PaymentHandler.UnregisterCheckPaymentCommand(PaymentTypes.ChronoPay.ToString());
                }
            }
        }

        #endregion



        #endregion //Methods
    }
}
