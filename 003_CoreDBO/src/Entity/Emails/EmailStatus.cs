/*
 * Maps a row of EmailStatuses, a numeric key and a name, and is the target of EmailLetter's status
 * relation. The table is flagged as not debugable, and the class has no IsDebugObject override.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Emails
{
    using System;
    using Core.DBO.Entity.Emails;

    

    [Table("EmailStatuses", IsDebugable = false, EntityTitle = "Status of Email")]
    public class EmailStatus : DBBusinessObject<EmailStatus>
    {
        #region Attributes

        private int emailStatusID;
        
        
        private String name;

        #endregion
        
        #region Properties

        /// <summary>
        /// Not an identity key, so each status ID is supplied rather than generated; as an int it
        /// reads 0 until it is set.
        /// </summary>
        [DisplayName("EmailStatusID")]
        [Column]
        [RequiredValidator]
        [PrimaryKey(IsIdentity = false)]
        public int EmailStatusID
        {
            set { emailStatusID = value ; }            
            get { return emailStatusID; }
        }
        
        [DisplayName("Name")]
        [Column]
        public String Name
        {
            set { name = value ; }            
            get { return name; }
        }
        #endregion
        
        #region Constants

        public const String PEmailStatusID = "EmailStatusID";
        public const String PName = "Name";

        #endregion
    }
}
