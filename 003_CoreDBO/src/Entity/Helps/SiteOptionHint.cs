/*
 * A help hint shaped like Faq, with title, short description and content under the same
 * validators. It adds optional links to a SiteOption and a Module that attach the hint to a place
 * in the site. ToString shows the title.
 */
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Entity.Security;

namespace Core.DBO.Entity.Helps
{
    /// <summary>
    /// The Table attribute names SiteOptionHints as the storage table and SiteOptionHint as the
    /// entity title.
    /// </summary>
    [Table("SiteOptionHints", EntityTitle = "SiteOptionHint")]
    public class SiteOptionHint : DBBusinessObject<SiteOptionHint>
    {
        #region Constants

        public const string PSiteOptionHintID = "SiteOptionHintID";
        public const string PTitle = "Title";
        public const string PShortDescription = "ShortDescription";
        public const string PContent = "Content";
        public const string PIsDebugObject = "IsDebugObject";
        /// <summary>
        /// These two dotted paths reach the keys of the related SiteOption and Module.
        /// </summary>
        public const string PSiteOptionID = "SiteOption.SiteOptionID";
        public const string PModuleID = "Module.ModuleID";

        #endregion

        #region Fields

        private int? siteOptionHintID;
        private string title;
        private string shortDescription;
        private string content;
        private bool isDebugObject;
        private SiteOption siteOption;
        private Module module;

        #endregion

        #region Public Properties

        [PrimaryKey, Column]
        [RequiredValidator]
        [DisplayName("SiteOptionHintID")]
        public int? SiteOptionHintID
        {
            get { return this.siteOptionHintID; }
            set { this.siteOptionHintID = value; }
        }

        /// <summary>
        /// The required check is ordered first, then the 256-character limit, so a missing title is
        /// reported as missing rather than as too long.
        /// </summary>
        [Column]
        [DisplayName("Title")]
        [RequiredValidator(OrderNumber=1)]
        [StringMaxLengthValidator(MaxLength=256, OrderNumber=2)]
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        /// <summary>
        /// There is no RequiredValidator, so only the length is checked.
        /// </summary>
        [Column]
        [StringMaxLengthValidator(MaxLength = 256)]
        [DisplayName("Short Description")]
        public string ShortDescription
        {
            get { return this.shortDescription; }
            set { this.shortDescription = value; }
        }

        /// <summary>
        /// Required, and checked for presence before its length limit, in the same way as Faq
        /// content.
        /// </summary>
        [Column]
        [RequiredValidator(OrderNumber=1)]
        [StringMaxLengthValidator(MaxLength = 1073741824, OrderNumber = 2)]
        [DisplayName("Content")]
        public string Content
        {
            get { return this.content; }
            set { this.content = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            get { return this.isDebugObject; }
            set { this.isDebugObject = value; }
        }

        /// <summary>
        /// AllowNulls lets a hint exist without a SiteOption; neither relation here declares a
        /// SaveAction, unlike the relations in the other entities.
        /// </summary>
        [ManyToOneRelation("SiteOptionID", "SiteOptionID", "SiteOptions", "SiteOptionID", ParseInnerProperties = false)]
        [AllowNulls]
        [DisplayName("SiteOption")]
        public SiteOption SiteOption
        {
            get { return siteOption; }
            set { siteOption = value; }
        }

        /// <summary>
        /// Also allows nulls, so a hint may name a site option, a module, both or neither.
        /// </summary>
        [ManyToOneRelation("ModuleID", "ModuleID", "Modules", "ModuleID", ParseInnerProperties = false)]
        [AllowNulls]
        [DisplayName("Module")]
        public Module Module
        {
            get { return module; }
            set { module = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Shows the title, which is null until it is set.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }

        #endregion

    }
}
