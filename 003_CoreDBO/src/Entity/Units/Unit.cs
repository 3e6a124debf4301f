/*
 * Maps a row of the Units table to a business object. Validation attributes cover both the default
 * rule set and a "Grid" rule set, and a many-to-one link points to the unit's UnitType. Through
 * IDefaultFilter it supplies a condition that limits queries to the current application instance's
 * site. Its configuration comes from UnitConfig.Current.
 */
using System;
using norteNia.Validation.Attributes;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.BLL.Web;
using Core.DBO.Config.Units;

namespace Core.DBO.Entity.Units
{
    [Table("Units", EntityTitle = "Unit", IsDebugable = false)]
    public class Unit : DBBusinessObject<Unit>, IDefaultFilter
    {
        /// <summary>
        /// These constants are property path strings used when building criteria. PUnitTypeID
        /// reaches through the UnitType relation to that type's key, as in
        /// Expression.Equal(Unit.PUnitTypeID, 3).
        /// </summary>
        public const string PUnitID = "UnitID";
        public const string PName = "Name";
        public const string PUnitType = "UnitType";
        public const string PUnitTypeID = "UnitType.UnitTypeID";
        public const string PSiteID = "SiteID";

        private int? unitID;
        private string name;
        private UnitType unitType;
        private int? siteID;

        [PrimaryKey, Column]
        public int? UnitID
        {
            get { return unitID; }
            set { unitID = value; }
        }

        /// <summary>
        /// Name is required and capped at 255 characters in both rule sets, but uniqueness is
        /// checked only when the "Grid" rule set runs.
        /// </summary>
        [RequiredValidator]
        [RequiredValidator(RuleSet = "Grid")]
        [StringMaxLengthValidator(MaxLength = 255)]
        [StringMaxLengthValidator(MaxLength = 255, RuleSet = "Grid")]
        [UniqueValidator(RuleSet = "Grid")]
        [DisplayName("Name")]
        [Column]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Not a plain column: it is loaded by joining this table's UnitTypeID to
        /// UnitTypes.UnitTypeID.
        /// </summary>
        [RequiredValidator]
        [DisplayName("Type")]
        [ManyToOneRelation("UnitTypeID", "UnitTypeID", "UnitTypes", "UnitTypeID")]
        public UnitType UnitType
        {
            get { return unitType; }
            set { unitType = value; }
        }

        [Column]
        public int? SiteID
        {
            get { return siteID; }
            set { siteID = value; }
        }

        public ICriterion Condition
        {
            // Built on every read, so the filter follows whatever SiteID the application instance
            // holds at that moment.
            get { return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID); }
        }

        public override string ToString()
        {
            // Returns null when no name has been set.
            return name;
        }

        public override IBaseEntityConfig Config { get { return UnitConfig.Current; } }
    }
}
