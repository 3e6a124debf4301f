/*
 * Represents one named site setting stored in SiteOptions, whose chosen value is a SiteOptionValue
 * row and which may belong to a Module. Loading and saving go through SiteOptionService, which the
 * Factory property returns. EqualTo lets code compare the chosen value with a member of the
 * SiteOptionValues enumeration by its integer ID.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;

using Core.DBO.Entity.Security;

using norteNia.Validation.Attributes;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.SiteOptions;

namespace Core.DBO.Entity.SiteOptions
{
    /// <summary>
    /// Description for SiteOption
    /// </summary>
    [Table("SiteOptions", IsDebugable = false)]
    public class SiteOption : DBBusinessObject<SiteOption>
    {
        #region Public Constants

        /// <summary>
        /// Query paths; the dotted ones address the key of the related value or module.
        /// </summary>
        public const string PSiteOptionID = "SiteOptionID";
        public const string PName = "Name";
        public const string PSiteOptionValueID = "SiteOptionValue.SiteOptionValueID";
        public const string PModuleID = "Module.ModuleID";

        #endregion

        #region Instance Variables

        /// <summary>
        /// Backing fields. siteOptionID is nullable, and because the key is declared with
        /// IsIdentity = false its value is assigned rather than generated on insert.
        /// </summary>
        private int? siteOptionID;
        private string name;
        private SiteOptionValue siteOptionValue;
        private Module module;

        #endregion

        #region IBaseEntity's Members

        /// <summary>
        /// The Identity of the SiteOption.
        /// </summary>
        [DisplayName("SiteOptionID"), Column]
        [RequiredValidator()]
        [PrimaryKey(IsIdentity = false)]
        public int? SiteOptionID
        {
            get
            {
                return siteOptionID;
            }
            set
            {
                siteOptionID = value;
            }
        }

        #endregion

        #region Properties

        [DisplayName("Name")]
        [Column]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Required, and marked with CascadeTypes.None, so saving the option does not cascade a
        /// save to the SiteOptionValue object.
        /// </summary>
        [DisplayName("Value")]
        [RequiredValidator()]
        [SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
        [ManyToOneRelation("SiteOptionValueID", "SiteOptionValueID", "SiteOptionValues", "SiteOptionValueID")]
        public SiteOptionValue SiteOptionValue
        {
            get
            {
                return this.siteOptionValue;
            }
            set
            {
                this.siteOptionValue = value;
            }
        }

        /// <summary>
        /// Module has no validator, so an option can exist without a module.
        /// </summary>
        [ManyToOneRelation("ModuleID", "ModuleID", "Modules", "ModuleID")]
        public Module Module
        {
            get { return this.module; }
            set { this.module = value; }
        }

        #endregion

        #region Methods

        public override Factory<SiteOption> Factory
        {
            get
            {
                // The service singleton doubles as this entity's factory.
                return Core.DBO.Service.SiteOptions.SiteOptionService.Instance;
            }
        }

        /// <summary>
        /// Checks whether the option is set to the given value.
        /// </summary>
        public bool EqualTo(Core.DBO.Static.SiteOptionValues value)
        {
            // Checks for a missing value first, which yields false; otherwise it compares IDs, so
            // an enum member whose integer is 3 matches only a value row with SiteOptionValueID 3.
            return SiteOptionValue != null && SiteOptionValue.SiteOptionValueID == (int)value;
        }

        public override string ToString()
        {
            // Returns the option's name, which is null when unset.
            return Name;
        }

        public override IBaseEntityConfig Config
        {
            get
            {
                // Reads Config<SiteOptionConfig>.Current at each call.
                return Config<SiteOptionConfig>.Current;
            }
        }

        #endregion
    }
}
