using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Config.Customers;
using Core.DBO.Service.Customers;
using norteNia.BLL.Web;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;
using norteNia.DAL.Enums;

namespace Core.DBO.Entity.Customers
{
    /// <summary>
    /// An AdvertisementSource is an origin where new customers come from. Each customer has a assigned advertisement source.
    /// </summary>
    [Table("AdvertisementSources", EntityTitle = "Advertisement Source")]
    public class AdvertisementSource : DBBusinessObject<AdvertisementSource>, IDefaultFilter
    {
        /// <summary>
        /// The advertisement source identifier property name
        /// </summary>
        public const string PAdvertisementSourceID = "AdvertisementSourceID";

        /// <summary>
        /// The title property name
        /// </summary>
        public const string PTitle = "Title";

        /// <summary>
        /// The count property name
        /// </summary>
        public const string PCount = "Count";

        /// <summary>
        /// The is debug is property name
        /// </summary>
        public const string PIsDebugObject = "IsDebugObject";

        /// <summary>
        /// The is deleted property name
        /// </summary>
        public const string PIsDeleted = "IsDeleted";

        /// <summary>
        /// The site_id property name
        /// </summary>
        public const string PSiteID = "SiteID";

        #region Private variables

        /// <summary>
        /// Backing fields for the mapped columns; the persistence layer reads and writes them
        /// through the properties, so renaming a property also means updating its matching
        /// P-constant.
        /// </summary>
        private int? advertisementSourceID;
        private string title;
        private bool isDebugObject;
        private bool isDeleted;
        private int count;
        private int? siteID;
        
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the advertisement source identifier.
        /// </summary>
        /// <value>The advertisement source identifier.</value>
        [DisplayName("AdvertisementSourceID")]
        [PrimaryKey]
        [RequiredValidator]
        [Column]
        public int? AdvertisementSourceID
        {
            // Null until the record is first saved, so a null key marks an object that has not
            // been persisted yet.
            get { return advertisementSourceID; }
            set { advertisementSourceID = value; }
        }

        /// <summary>
        /// Title in default language.
        /// </summary>
        /// <value>The title.</value>
        [DisplayName("Title")]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 50, OrderNumber = 2)]
        [Column]
        [UniqueValidator(OrderNumber = 3)]
        public string Title
        {
            // Validators run in OrderNumber sequence: required first, then the 50-character limit,
            // then uniqueness, so a missing title is reported before any database uniqueness
            // check.
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Count of each advertisement source usage.
        /// </summary>
        /// <value>The count.</value>
        [Column]
        [DisplayName("Count")]
        public int Count
        {
            // Usage tally stored as a plain column; nothing in this class increments it, so
            // whatever code assigns a customer to this source has to keep it current.
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// Represent that object is debug mode.
        /// </summary>
        /// <value><c>true</c> if this instance is debug object; otherwise, <c>false</c>.</value>
        [DisplayName("IsDebugObject")]
        [Column]
        public override bool IsDebugObject
        {
            // Backs the framework's debug-object flag under the column name IsDebugObject.
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }

        /// <summary>
        /// Determines is object deleted or inactive
        /// </summary>
        /// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
        [DisplayName("IsDeleted")]
        [Column]
        public bool IsDeleted
        {
            // Marks the record as deleted or inactive without removing the row, so it stays a soft
            // flag.
            get { return isDeleted; }
            set { isDeleted = value; }
        }


        /// <summary>
        /// Gets or sets the site identifier.
        /// </summary>
        /// <value>The site identifier.</value>
        [Column]
        public int? SiteID
        {
            // Matched by Condition against the running site, so a row whose SiteID is null never
            // passes that filter.
            get { return siteID; }
            set { siteID = value; }
        }

        #endregion
        #region Override methods

        /// <summary>
        /// Object's service used inside business logic.
        /// </summary>
        /// <value>The factory.</value>
        public override Factory<AdvertisementSource> Factory
        {
            // Each access returns the shared service singleton instead of creating a new service
            // instance.
            get { return AdvertisementSourceService.Instance; }
        }

        #region IDefaultFilter Members

        /// <summary>
        /// Gets or sets the default filter.
        /// Example:
        /// return Expression.Equal("SiteID", norteNia.BLL.Web.ApplicationInstance.Instance.SiteID)
        /// </summary>
        /// <value>The default filter.</value>
        public ICriterion Condition
        {
            // Evaluated on every read, so the filter always follows the site of the current
            // application instance rather than the site in force when the object was loaded.
            get { return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID); }
        }

        #endregion

        /// <summary>
        /// Gets string representation of object.
        /// </summary>
        /// <returns>
        /// A string which can represent value of object
        /// </returns>
        public override string ToString()
        {
            // Returns null when Title is unset, so callers that display this should be ready for a
            // null string.
            return Title;
        }

        /// <summary>
        /// Entity Configuration. Used to retreive schema of underlying DataBase table
        /// </summary>
        /// <value>The entity config.</value>
        public override IBaseEntityConfig Config
        {
            get
            {
                return Config<AdvertisementSourceConfig>.Current;
            }
        }

        #endregion
    }
}
