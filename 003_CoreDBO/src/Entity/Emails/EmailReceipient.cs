/*
 * Links one EmailLetter to one CustomerProfile as a stored row in the EmailReceipients table, with
 * its own integer key and a debug flag. The BindingEntity attribute names the two relation
 * properties and their dotted key paths, so each record works as a join between letters and
 * profiles. The P constants hold these property names and paths as strings, so queries and
 * bindings can use them instead of typing the names out.
 */
using System;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.Enums;
using norteNia.DAL;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Service.Emails;

using norteNia.Validation;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Emails
{
    [BindingEntity("EmailLetter", "CustomerProfile", "EmailLetter.EmailLetterID", "CustomerProfile.CustomerProfileID")]
    [Table("EmailReceipients", EntityTitle = "Receipient")]
    public class EmailReceipient : DBBusinessObject<EmailReceipient>
    {
        #region namespace constant definition region

        public const string PEmailReceipientsID = "EmailReceipientsID";
        public const string PCustomerProfile = "CustomerProfile";
        public const string PEmailLetter = "EmailLetter";
        /// <summary>
        /// Dotted paths reach through the relation property to the related entity's key. A filter
        /// on PCustomerProfileID therefore compares profile IDs rather than whole profile objects.
        /// </summary>
        public const string PCustomerProfileID = "CustomerProfile.CustomerProfileID";
        public const string PEmailLetterID = "EmailLetter.EmailLetterID";
        public const string PIsDebugObject = "IsDebugObject";

        #endregion

        #region Constructors

        public EmailReceipient()
        {
        }

        #endregion

        #region field definition region

        private Int32? emailReceipientsID = null;        
        private Core.DBO.Entity.Customers.CustomerProfile customerProfile = null;
        private EmailLetter emailLetter = null;        
        private Boolean isDebugObject = false;
        #endregion

        #region Properties definition region
        
        [Column]
        [RequiredValidator]
        [PrimaryKey]
        [DisplayName("EmailReceipientsID")]
        public Int32? EmailReceipientsID {
            get { return this.emailReceipientsID; }
            set { this.emailReceipientsID = value; }
        }
                
        /// <summary>
        /// No save cascade is set on either relation, so the profile and the letter must be saved
        /// on their own; this record only links to them.
        /// </summary>
        [SaveAction(CascadeTypes.None)]
        [ManyToOneRelation("CustomerProfileID", "CustomerProfileID", "CustomerProfiles", "CustomerProfileID")]
        public Core.DBO.Entity.Customers.CustomerProfile CustomerProfile
        {
            get { return this.customerProfile; }
            set { this.customerProfile = value; }
        }

        [SaveAction(CascadeTypes.None)]
        [ManyToOneRelation("EmailLetterID", "EmailLetterID", "EmailLetters", "EmailLetterID")]
        public EmailLetter EmailLetter
        {
            get { return this.emailLetter; }
            set { this.emailLetter = value; }
        }
                                
        /// <summary>
        /// Overrides the base flag and stores it as a column; every new instance starts with it
        /// false.
        /// </summary>
        [Column]
        [DisplayName("IsDebugObject")]
        public override Boolean IsDebugObject
        {
            get { return this.isDebugObject; }
            set { this.isDebugObject = value; }
        }
        #endregion
    }
}
