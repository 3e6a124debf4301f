/*
 * A help FAQ entry with a title, an optional short description and content, each checked by
 * validator attributes; ToString shows the title.
 */
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Helps
{
    /// <summary>
    /// The Table attribute gives only the name Faqs, with no EntityTitle as the other entities here
    /// set.
    /// </summary>
    [Table("Faqs")]
    public class Faq : DBBusinessObject<Faq>
    {
        #region Constants

        public const string PFaqID = "FaqID";
        public const string PTitle = "Title";
        public const string PShortDescription = "ShortDescription";
        public const string PContent = "Content";
        /// <summary>
        /// As in SiteOptionHint, the debug flag also gets a path constant.
        /// </summary>
        public const string PIsDebugObject = "IsDebugObject";
        #endregion

        #region Fields

        private int? faqID;
        private string title;
        private string shortDescription;
        private string content;
        private bool isDebugObject;

        #endregion

        #region Public Properties

        [PrimaryKey, Column]
        [RequiredValidator]
        [DisplayName("FaqID")]
        public int? FaqID
        {
            get { return this.faqID; }
            set { this.faqID = value; }
        }

        /// <summary>
        /// OrderNumber puts the required check before the 256-character limit, so an empty title
        /// fails on presence first.
        /// </summary>
        [Column]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 256, OrderNumber = 2)]
        [DisplayName("Title")]
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        /// <summary>
        /// Optional, because only a length limit applies and there is no RequiredValidator.
        /// </summary>
        [Column]
        [StringMaxLengthValidator(MaxLength = 256)]
        [DisplayName("ShortDescription")]
        public string ShortDescription
        {
            get { return this.shortDescription; }
            set { this.shortDescription = value; }
        }

        /// <summary>
        /// Required like Title, but with a far larger length limit for the body text.
        /// </summary>
        [Column]
        [RequiredValidator(OrderNumber = 1)]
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
