/*
 * Maps a row of EmailLetters: subject, body text, optional attachment, sender, CC and BCC names
 * and addresses, a plain-text flag, a site and a relation to EmailStatus. Validation attributes
 * require the subject, text, sender name and sender address. Each address that is given is checked
 * against the e-mail pattern and a 255-character limit. Settings come from EmailLetterConfig, and
 * Condition restricts matching to rows whose SiteID equals the running application's SiteID.
 * ToString joins the sender name and subject for display.
 */
using norteNia.Core.Validation.Regex;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using norteNia.Validation.Attributes;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Emails;


namespace Core.DBO.Entity.Emails
{
    using System;
    using norteNia.BLL.Web;
    using Core.DBO.Entity.Emails;

   

    [Table("EmailLetters", EntityTitle = "Letter")]
    public class EmailLetter : DBBusinessObject<EmailLetter>, IDefaultFilter
    {
        #region Attributes

        private Nullable<Int32> emailLetterID;
        
        
        private String subject;
        
        
        private  String text;

        
        
        private EmailStatus emailStatus;
        
        
        private String attachment;
        
        
        /// <summary>
        /// Starts as true, so a new letter is plain text until IsPlainText is set to false.
        /// </summary>
        private bool isPlainText = true;
        
        
        private String senderName;
        
        
        private String senderEmail;
        
        
        private String cCName;
        
        
        private String cCEmail;
        
        
        private String bCCName;
        
        
        private String bCCEmail;

        
        private bool isDebugObject;

        
        private Nullable<Int32> siteID;
        #endregion
        
        #region Properties

        [PrimaryKey]
        [RequiredValidator]
        [DisplayName("EmailLetterID")]
        [Column]
        public Nullable<Int32> EmailLetterID
        {
            set { emailLetterID = value ; }            
            get { return emailLetterID; }
        }
        
        [DisplayName("Subject")]
        [RequiredValidator]
        [Column]
        public String Subject
        {
            set { subject = value ; }            
            get { return subject; }
        }
        
        [RequiredValidator]
        [Column]
        [DisplayName("Text")]
        public String Text
        {
            set { text = value ; }            
            get { return text; }
        }
        
        /// <summary>
        /// Stored through the EmailStatusID foreign key to EmailStatuses; unlike Subject and Text,
        /// no validator is attached to it.
        /// </summary>
        [ManyToOneRelation("EmailStatusID", "EmailStatusID", "EmailStatuses", "EmailStatusID")]
        public EmailStatus EmailStatus
        {
            set 
            {
                emailStatus = value; 
            }
            get { return emailStatus; }
        }
        
        /// <summary>
        /// Kept as a plain string column with no validator attached, so any value, including null,
        /// passes validation.
        /// </summary>
        [Column]
        [DisplayName("Attachment")]
        public String Attachment
        {
            set { attachment = value ; }            
            get { return attachment; }
        }
        
        [DisplayName("Plain Text")]
        [Column]
        public Boolean IsPlainText
        {
            set 
            {
                isPlainText = value;
            }            
            get { return isPlainText; }
        }
        
        [Column]
        [DisplayName("Sender Name")]
        [RequiredValidator]
        public String SenderName
        {
            set { senderName = value ; }            
            get { return senderName; }
        }
        
        /// <summary>
        /// The required check is numbered first and the 255-character length check second, and the
        /// address must also match the e-mail pattern.
        /// </summary>
        [DisplayName("Sender Email")]
        [RequiredValidator(OrderNumber = 1)]
        [RegularExpressionValidator(RegexKey = RegexTemplates.EmailAddress)]
        [Column]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
        public String SenderEmail
        {
            set { senderEmail = value ; }            
            get { return senderEmail; }
        }
        
        [DisplayName("CCName")]
        [Column]
        public String CCName
        {
            set { cCName = value ; }            
            get { return cCName; }
        }
        
        /// <summary>
        /// Has no RequiredValidator, so CCEmail may be left empty; when it is present it must match
        /// the e-mail pattern and fit in 255 characters. BCCEmail follows the same rule.
        /// </summary>
        [RegularExpressionValidator(RegexKey = RegexTemplates.EmailAddress)]
        [StringMaxLengthValidator(MaxLength = 255)]
        [Column]
        [DisplayName("CCEmail")]
        public String CCEmail
        {
            set { cCEmail = value ; }            
            get { return cCEmail; }
        }
        
        [Column]
        [DisplayName("BCCName")]
        public String BCCName
        {
            set { bCCName = value ; }            
            get { return bCCName; }
        }
        
        [Column]
        [StringMaxLengthValidator(MaxLength = 255)]
        [RegularExpressionValidator(RegexKey = RegexTemplates.EmailAddress)]
        [DisplayName("BCCEmail")]
        public String BCCEmail
        {
            set { bCCEmail = value ; }            
            get { return bCCEmail; }
        }
        
        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            set { isDebugObject = value ; }            
            get { return isDebugObject; }
        }
        
        /// <summary>
        /// Nullable site key that Condition compares with the current application's SiteID through
        /// the PSiteID path.
        /// </summary>
        [Column]
        public Nullable<Int32> SiteID
        {
            set { siteID = value ; }            
            get { return siteID; }
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Produces text such as "Shop: Welcome" from SenderName "Shop" and Subject "Welcome"; a
        /// null part formats as empty text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}", this.SenderName, this.Subject);
        }
        #endregion

        #region Overrides

        public override IBaseEntityConfig Config
        {
            get
            {
                return Config<EmailLetterConfig>.Current;
            }
        }

        /// <summary>
        /// Created on each read from the application instance's current SiteID.
        /// </summary>
        public ICriterion Condition
        {
            get { return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID); }
        }

        #endregion
        #region Constants

        /// <summary>
        /// PEmailStatus points at EmailStatus.EmailStatusID, the key inside the related status,
        /// rather than at a column of this table.
        /// </summary>
        public const String PEmailLetterID = "EmailLetterID";
        public const String PSubject = "Subject";
        public const String PText = "Text";
        public const String PEmailStatus = "EmailStatus.EmailStatusID";
        public const String PAttachment = "Attachment";
        public const String PIsPlainText = "IsPlainText";
        public const String PSenderName = "SenderName";
        public const String PSenderEmail = "SenderEmail";
        public const String PCCName = "CCName";
        public const String PCCEmail = "CCEmail";
        public const String PBCCName = "BCCName";
        public const String PBCCEmail = "BCCEmail";
        public const String PIsDebugObject = "IsDebugObject";
        public const string PSiteID="SiteID";
        #endregion
    }
}
