/*
 * Maps one row of the Counties table onto a business object through attribute metadata. CountyID
 * is the key and Name is a validated column. Country is not a plain column but a many-to-one link
 * to the Countries table through CountryID. Config hands the shared CountyConfig.Current to the
 * base class.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.BLL.Address;
using norteNia.Validation.Attributes;
using Core.DBO.Config.Regions;

namespace Core.DBO.Entity.Regions
{
    /// <summary>
    /// County row; the Country relation is required and is instantiated as the concrete Country
    /// type.
    /// </summary>
    [Table("Counties", EntityTitle = "County")]
    public class County : DBBusinessObject<County>, ICounty
    {
        private int? countyID;
        private string name;
        private ICountry country;
        private bool isDebugObject;

        #region Properties

        [Column]
        [PrimaryKey]
        [DisplayName("CountyID")]
        public int? CountyID
        {
            get { return countyID; }
            set { countyID = value; }
        }

        /// <summary>
        /// Name is required and capped at 50 characters. Unlike Country.Name, it has no uniqueness
        /// validator, so two counties may share a name.
        /// </summary>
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
        /// There is no [Column] here, because the ManyToOneRelation attribute maps the link through
        /// CountryID into the Countries table. The property is typed as the ICountry interface, so
        /// InstantinateType names Country as the class to build. RequiredValidator rejects a county
        /// that has no country.
        /// </summary>
        [RequiredValidator]
        [InstantinateType(typeof(Country))]
        [ManyToOneRelation("CountryID", "CountryID", "Countries", "CountryID")]
        [DisplayName("Country")]
        public ICountry Country
        {
            get { return country; }
            set { country = value; }
        }

        [Column]
        public override bool IsDebugObject
        {
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }

        #endregion

        /// <summary>
        /// Returns Name unchanged, so a county without a name shows as null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public override IBaseEntityConfig Config
        {
            get { return CountyConfig.Current; }
        }
    }
}
