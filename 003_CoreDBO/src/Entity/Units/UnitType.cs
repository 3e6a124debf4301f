/*
 * Maps the UnitTypes lookup table that units reference by UnitTypeID, with a required, unique name
 * of at most 255 characters.
 */
using System;
using norteNia.Validation.Attributes;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Entity.Units
{
    [Table("UnitTypes", IsDebugable = false, EntityTitle = "Unit Type")]
    public class UnitType : DBBusinessObject<UnitType>
    {
        public const string PUnitTypeID = "UnitTypeID";
        public const string PName = "Name";

        private int? unitTypeID;
        /// <summary>
        /// The key is marked as non-identity, so its value is expected to be assigned rather than
        /// generated by the database.
        /// </summary>
        [PrimaryKey(IsIdentity = false)]
        [Column]
        public int? UnitTypeID
        {
            get { return unitTypeID; }
            set { unitTypeID = value; }
        }

        private string name;

        [RequiredValidator]
        [StringMaxLengthValidator(MaxLength = 255)]
        [UniqueValidator]
        [DisplayName("Name")]
        [Column]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
