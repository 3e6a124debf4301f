/*
 * Lookup entity that names a mailing period by a fixed numeric ID and a required name;
 * AccountInvoiceMailingLog links to it.
 */
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Emails
{
    /// <summary>
    /// IsDebugable is false, and unlike the logs that link to it, this class does not override
    /// IsDebugObject.
    /// </summary>
    [Table("MailingPeriods", IsDebugable = false, EntityTitle = "Mailing Period")]
    public class MailingPeriod : DBBusinessObject<MailingPeriod>
    {
        #region Constants

        public const string PMailingPeriodID = "MailingPeriodID";

        public const string PName = "Name";
        #endregion

        #region Fields

        private int mailingPeriodID;
        private string name;

        #endregion

        #region Public Properties

        /// <summary>
        /// IsIdentity is false and the key is a plain int, so the caller must set the ID; if left
        /// unset it stays 0.
        /// </summary>
        [PrimaryKey(IsIdentity = false), Column]
        [RequiredValidator]
        [DisplayName("MailingPeriodID")]
        public int MailingPeriodID
        {
            get { return this.mailingPeriodID; }
            set { this.mailingPeriodID = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("Name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        #endregion

    }
}
