/*
 * Maps a town row of the Towns table, with its name, its county link, a debug flag and a site ID,
 * onto an object whose property attributes describe columns, keys, relations and validation. The
 * string constants are property paths for building query criteria, and dotted paths such as
 * County.Country.CountryID reach through the county relation into the country. Condition limits
 * towns to the current site, and Config returns the shared town configuration.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Model;
using norteNia.DAL.Attributes.Schema;
using norteNia.BLL.Address;
using norteNia.BLL.Web;
using norteNia.Validation.Attributes;
using norteNia.Validation;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Config.Regions;


namespace Core.DBO.Entity.Regions
{
    [Table("Towns")]
    public class Town : DBBusinessObject<Town>, ITown, IEntity<int>, IDefaultFilter
    {
        #region Constant Fields

        /// <summary>
        /// Property paths used as names in criteria, where each dotted segment follows one
        /// relation; PCountryOrderNumber reads the order number of the town's county's country.
        /// </summary>
        public const string PTownID = "TownID";
        public const string PName = "Name";
        public const string PIsDebugObject = "IsDebugObject";
        public const string PCountyID = "County.CountyID";
        public const string PCountryID = "County.Country.CountryID";
        public const string PCountyName = "County.Name";
        public const string PCounty = "County";
        public const string PCountry = "Country";
        public const string PCountryName = "County.Country.Name";
        public const string PCountryOrderNumber = "County.Country.OrderNumber";
        public const string PSiteID = "SiteID";

        #endregion

        private int? townID;
        private string name;
        private ICounty county;
        private bool isDebugObject;
        private int? siteID;

        #region Properties

        [Column]
        [PrimaryKey]
        [DisplayName("TownID")]
        [RequiredValidator]
        public int? TownID
        {
            get { return townID; }
            set { townID = value; }
        }

        /// <summary>
        /// Second name for the same townID field, so setting ID and then reading TownID gives the
        /// same value.
        /// </summary>
        public int? ID
        {
            get { return townID; }
            set { townID = value; }
        }


        [Column]
        [DisplayName("Name")]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 50, OrderNumber = 2)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// County is joined on the CountyID column to the Counties table and must be set;
        /// InstantinateType passes County as the type for this interface-typed property.
        /// </summary>
        [RequiredValidator()]
        [InstantinateType(typeof(County))]
        [ManyToOneRelation("CountyID", "CountyID", "Counties", "CountyID")]
        [DisplayName("County")]
        public ICounty County
        {
            get { return county; }
            set { county = value; }
        }

        [Column]
        public override bool IsDebugObject
        {
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }

        [Column]
        public int? SiteID
        {
            get { return siteID; }
            set { siteID = value; }
        }

        #endregion

        #region IDefaultFilter Members

        /// <summary>
        /// Rebuilt on every read as an equality criterion on SiteID against the current application
        /// instance's site ID, so it follows whatever site that instance holds at that moment.
        /// </summary>
        public ICriterion Condition
        {
            get
            {
                return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID);
            }
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }

        public override IBaseEntityConfig Config
        {
            get { return TownConfig.Current; }
        }
    }
}
