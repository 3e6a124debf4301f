/*
 * Maps one row of the Countries table onto a business object through attribute metadata. Each
 * [Column] property is a column, and CountryID is the primary key. The validator attributes put
 * rules on Name and Code. Config gives the base class the shared CountryConfig.Current.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.BLL.Address;
using norteNia.Validation.Attributes;
using Core.DBO.Config.Regions;

namespace Core.DBO.Entity.Regions
{
    /// <summary>
    /// Country row; counties point to it and lists are sorted by OrderNumber.
    /// </summary>
    [Table("Countries", EntityTitle = "Country")]
    public class Country : DBBusinessObject<Country>, ICountry
    {
        /// <summary>
        /// Backing fields for the properties below. The nullable ID and order stay null until
        /// something assigns them.
        /// </summary>
        private int? countryID;
        private string name;
        private string code;
        private int? orderNumber;
        private bool isDebugObject;

        #region Properties

        [Column]
        [PrimaryKey]
        [DisplayName("CountryID")]
        public int? CountryID
        {
            get { return countryID; }
            set { countryID = value; }
        }

        /// <summary>
        /// Name is required, capped at 50 characters and must be unique among Country rows. The
        /// OrderNumber values rank these three validators from 1 to 3.
        /// </summary>
        [Column]
        [DisplayName("Name")]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 50, OrderNumber = 2)]
        [UniqueValidator(OrderNumber = 3)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Code is optional. Only its length is checked, so null or empty passes.
        /// </summary>
        [Column]
        [DisplayName("Code")]
        [StringMaxLengthValidator(MaxLength = 10)]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// Nullable, so a country may have no position at all.
        /// </summary>
        [Column]
        [DisplayName("Order Number")]
        public int? OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }

        [Column]
        public override bool IsDebugObject
        {
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }

        #endregion

        /// <summary>
        /// Returns Name as is, so a country without a name shows as null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Every instance returns the same CountryConfig.Current, not a config of its own.
        /// </summary>
        public override IBaseEntityConfig Config
        {
            get { return CountryConfig.Current; }
        }
    }
}
