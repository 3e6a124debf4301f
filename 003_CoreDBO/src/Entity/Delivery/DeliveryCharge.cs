using System;
using Core.DBO.Config.Delivery;
using Core.DBO.Service.Delivery;
using norteNia.BLL.Payment;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.Core.Currency;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.DAL.Queries.Expressions;
using norteNia.Validation.Attributes;
using norteNia.Core.Validation.Regex;

namespace Core.DBO.Entity.Delivery
{
    /// <summary>
    /// DeliveryCharge represent a charge for delivery by a <see cref="DeliveryMethod" /> within
    /// a defined price interval <see cref="IntervalStartPrice" /> and <see cref="IntervalEndPrice" />.
    /// </summary>
    [Table("DeliveryCharges", EntityTitle = "Delivery Charge")]
    public class DeliveryCharge : DBBusinessObject<DeliveryCharge>, IDelivery, IDefaultFilter
    {
        /// <summary>
        /// Delivery charge identifier property name
        /// </summary>
        public const string PDeliveryChargeID = "DeliveryChargeID";

        /// <summary>
        /// The price interval property name
        /// </summary>
        public const string PInterval = "Interval";

        /// <summary>
        /// The interval start price property name
        /// </summary>
        public const string PIntervalStartPrice = "IntervalStartPrice";

        /// <summary>
        /// The interval end price property name
        /// </summary>
        public const string PIntervalEndPrice = "IntervalEndPrice";

        /// <summary>
        /// The name of delivery charge with corresponed delivery method and price property name
        /// </summary>
        public const string PDeliveryMethodWithPrice = "DeliveryMethodWithPrice";

        /// <summary>
        /// The front name of delivery charge with corresponed delivery method and price property name
        /// </summary>
        public const string PFrontDeliveryMethodWithPrice = "FrontDeliveryMethodWithPrice";

        /// <summary>
        /// The price property name
        /// </summary>
        public const string PPrice = "Price";

        /// <summary>
        /// The delivery method identifier property name
        /// </summary>
        public const string PDeliveryMethodID = "DeliveryMethod.DeliveryMethodID";

        /// <summary>
        /// The delivery method name property name
        /// </summary>
        public const string PDeliveryMethodName = "DeliveryMethod.Name";

        /// <summary>
        /// The is debug is property name
        /// </summary>
        public const string PIsDebugObject = "IsDebugObject";

        /// <summary>
        /// The delivery method property name
        /// </summary>
        public const string PDeliveryMethod = "DeliveryMethod";

        /// <summary>
        /// The site_id property name
        /// </summary>
        public const string PSiteID = "SiteID";

        #region Variables

        /// <summary>
        /// Resolved once from the IoC container when the type is first used, so the container must
        /// already be configured before DeliveryCharge is first touched.
        /// </summary>
        private readonly static ICurrencyProvider currencyProvider = IoC.Resolve<ICurrencyProvider>();

        /// <summary>
        /// The formatter is cast to IMoneyFormatter wherever money is formatted, so the registered
        /// IObjectFormatter must also implement that interface or those casts throw.
        /// </summary>
        private readonly static IObjectFormatter formatProvider = IoC.Resolve<IObjectFormatter>();

        /// <summary>
        /// Delivery charge is not limited by minimal price
        /// </summary>
        public static decimal MinIntervalStart = -1;

        /// <summary>
        /// Delivery charge is not limited by maximum price
        /// </summary>
        public static decimal MaxIntervalEnd = 100000000000;

        /// <summary>
        /// The interval bounds are nullable, but the sentinels MinIntervalStart and MaxIntervalEnd
        /// mean "unbounded", and only those exact values are treated that way.
        /// </summary>
        private int? deliveryChargeID;
        private decimal? intervalStartPrice;
        private decimal? intervalEndPrice;
        private decimal? price;
        private DeliveryMethod deliveryMethod;

        private bool isDebugObject;
        private int? siteID;

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the delivery charge identifier.
        /// </summary>
        /// <value>The delivery charge identifier.</value>
        [Column]
        [PrimaryKey]
        [RequiredValidator]
        [DisplayName("DeliveryChargeID")]
        public int? DeliveryChargeID
        {
            // The primary key carries a required validator.
            get { return deliveryChargeID; }
            set { deliveryChargeID = value; }
        }

        /// <summary>
        /// Gets or sets the interval start price.
        /// </summary>
        /// <value>The interval start price.</value>
        [Column]
        [RegularExpressionValidator(RegexKey = RegexTemplates.Float)]
        [DisplayName("Start Price")]
        public decimal? IntervalStartPrice
        {
            // The value -1 (MinIntervalStart) means there is no lower bound.
            get { return intervalStartPrice; }
            set { intervalStartPrice = value; }
        }

        /// <summary>
        /// Gets or sets the interval end price.
        /// </summary>
        /// <value>The interval end price.</value>
        [DisplayName("End Price")]
        [RegularExpressionValidator(RegexKey = RegexTemplates.Float)]
        [Column]
        public decimal? IntervalEndPrice
        {
            // The value MaxIntervalEnd means there is no upper bound.
            get { return intervalEndPrice; }
            set { intervalEndPrice = value; }
        }

        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        /// <value>The price.</value>
        [DisplayName("Price")]
        [RequiredValidator]
        [Column]
        [RegularExpressionValidator(RegexKey = RegexTemplates.Float)]
        public decimal? Price
        {
            // The charge applied for this method when the order price falls inside the interval.
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// Gets or sets the delivery method.
        /// </summary>
        /// <value>The delivery method.</value>
        [RequiredValidator]
        [ManyToOneRelation("DeliveryMethodID", "DeliveryMethodID", "DeliveryMethods", "DeliveryMethodID")]
        [DisplayName("Delivery Method")]
        [SaveAction(CascadeTypes.None)]
        public DeliveryMethod DeliveryMethod
        {
            // Required. Saving a charge only stores the DeliveryMethodID and never writes to the
            // method, because the cascade is None.
            get { return deliveryMethod; }
            set { deliveryMethod = value; }
        }

        /// <summary>
        /// Represent that object is debug mode.
        /// </summary>
        /// <value><c>true</c> if this instance is debug object; otherwise, <c>false</c>.</value>
        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            // Backs the framework debug-object flag.
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }

        /// <summary>
        /// Gets the formatted interval.
        /// </summary>
        /// <value>The interval.</value>
        [CompositeProperty(PIntervalStartPrice, PIntervalEndPrice)]
        public string Interval
        {
            get
            {
                var result = string.Empty;
                ICurrencyInfo objAdminCurrency = currencyProvider.GetSystemCurrency();
                // decimal.Equals(object) is true only for a decimal value, so a boxed decimal?
                // equal to -1 matches, while a null start does not and is formatted as a bound.
                if (!MinIntervalStart.Equals(IntervalStartPrice))
                {
                    result += ((IMoneyFormatter)formatProvider).FormatMoney(IntervalStartPrice, objAdminCurrency);
                }
                // A non-empty result here means a lower bound was written; this relies on
                // FormatMoney never returning an empty string for a real bound.
                if (!string.IsNullOrEmpty(result))
                {
                    if (!MaxIntervalEnd.Equals(IntervalEndPrice))
                    {
                        // For example, a start of 10 and an end of 50 gives "10 - 50" in the
                        // system currency's format, and a start of 10 with the sentinel end gives
                        // "10+".
                        result += " - " + ((IMoneyFormatter)formatProvider).FormatMoney(IntervalEndPrice, objAdminCurrency);
                    }
                    else
                    {
                        result += "+";
                    }
                }
                else
                {
                    if (!MaxIntervalEnd.Equals(IntervalEndPrice))
                    {
                        // For example, the sentinel start with an end of 50 gives "Up to 50"; when
                        // both bounds are sentinels the result is "Any Price".
                        result = "Up to " + ((IMoneyFormatter)formatProvider).FormatMoney(IntervalEndPrice, objAdminCurrency);
                    }
                    else
                    {
                        result = "Any Price";
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the name of delivery charge.
        /// </summary>
        /// <value>The name.</value>
        [CompositeProperty(PInterval, PDeliveryMethodName)]
        public string Name
        {
            get
            {
                if (DeliveryMethod != null)
                {
                    // Combines the interval text and the method name, for example "10 - 50 -
                    // <method name>"; with no method set it returns an empty string.
                    return Interval + " - " + DeliveryMethod.Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the delivery method name and price in administration currency.
        /// </summary>
        /// <value>The delivery method with price.</value>
        [CompositeProperty(PPrice, PDeliveryMethodName)]
        public string DeliveryMethodWithPrice
        {
            get
            {
                ICurrencyInfo objAdminCurrency = currencyProvider.GetSystemCurrency();
                // Formats Price in the system (administration) currency. Unlike Name, this does
                // not check DeliveryMethod for null.
                return string.Format("{0} - {1}", ((IMoneyFormatter)formatProvider).FormatMoney(Price, objAdminCurrency), DeliveryMethod.Name);
            }
        }

        /// <summary>
        /// Gets the delivery method name and price in user's currency.
        /// </summary>
        /// <value>The front delivery method with price.</value>
        [CompositeProperty(PPrice, PDeliveryMethodName)]
        public string FrontDeliveryMethodWithPrice
        {
            get
            {
                ICurrencyInfo objCurrency = currencyProvider.GetCurrentUserCurrency();
                // Same as DeliveryMethodWithPrice, but formatted in the current user's currency.
                return string.Format("{0} - {1}", ((IMoneyFormatter)formatProvider).FormatMoney(Price, objCurrency), DeliveryMethod.Name);
            }
        }


        /// <summary>
        /// Gets or sets the site identifier.
        /// </summary>
        /// <value>The site identifier.</value>
        [Column]
        public int? SiteID
        {
            // Compared by Condition against the running site.
            get { return siteID; }
            set { siteID = value; }
        }
        #endregion

        #region Overriden methods

        /// <summary>
        /// Gets or sets the default filter.
        /// Example:
        /// return Expression.Equal("SiteID", norteNia.BLL.Web.ApplicationInstance.Instance.SiteID)
        /// </summary>
        /// <value>The default filter.</value>
        public ICriterion Condition
        {
            // Restricts queries to the current site on every access.
            get { return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID); }
        }

        /// <summary>
        /// Object's service used inside business logic.
        /// </summary>
        /// <value>The factory.</value>
        public override Factory<DeliveryCharge> Factory
        {
            get
            {
                // Returns the shared delivery charge service singleton.
                return DeliveryChargeService.Instance;
            }
        }

        /// <summary>
        /// Method name
        /// </summary>
        /// <value>The name of the method.</value>
        public string MethodName
        {
            get
            {
                if (DeliveryMethod != null)
                {
                    // Returns an empty string rather than null when no method is set.
                    return DeliveryMethod.Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Represents whether last <see cref="DeliveryMethod" /> is downloadable and requires upload file to download 
        /// </summary>
        /// <value><c>true</c> if this instance is downloadable; otherwise, <c>false</c>.</value>
        public bool IsDownloadable
        {
            get
            {
                if (DeliveryMethod != null)
                {
                    // Downloadability is tied to the fixed key 3, so the DeliveryMethods row with
                    // that id must keep its meaning. DeliveryMethod keys are not identity values,
                    // which lets them be fixed in this way.
                    return DeliveryMethod.DeliveryMethodID == (int)Static.DeliveryMethods.Download;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets string representation of object.
        /// </summary>
        /// <returns>
        /// A string which can represent value of object
        /// </returns>
        public override string ToString()
        {
            // Shows only the price interval, without the method name.
            return Interval;
        }
        #endregion
        #region Configs
        /// <summary>
        /// Entity Configuration. Used to retreive schema of underlying DataBase table
        /// </summary>
        /// <value>The entity config.</value>
        public override IBaseEntityConfig Config
        {
            get
            {
                // Returns the shared configuration that describes the DeliveryCharges table.
                return Config<DeliveryChargeConfig>.Current;
            }
        }
        #endregion
    }
}
