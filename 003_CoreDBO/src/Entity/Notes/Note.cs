/*
 * Describes a note belonging to an account: a required description, an optional date and a done
 * flag. It is mapped to the Notes table. The P* constants name the properties for use in criteria.
 * PAccount points straight at the account's key, so filtering by account uses Account.AccountID.
 * Unlike LogRecord, the class does not override Factory.
 */
using System;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.Enums;
using Core.DBO.Service.Logging;

namespace Core.DBO.Entity.Notes
{
    using Account = Security.Account;

    [Table("Notes", EntityTitle = "Note")]
    public class Note : norteNia.DAL.BusinessObjects.DBBusinessObject<Note>
    {
        #region Fields

         private int? noteID;
         private string description;
         private DateTime? date;
         private bool isDone;
         private bool isDebugObject;
         private Account account;
        #endregion Fields

        #region Properties
        #region Primary properties

        /// <summary>
        /// PAccount is the dotted path Account.AccountID, not the bare relation name. Criteria
        /// built with it compare key values.
        /// </summary>
        public const string PNoteID = "NoteID";
        public const string PDescription = "Description";
        public const string PDate = "Date";
        public const string PIsDone = "IsDone";
        public const string PAccount = "Account.AccountID";

        [Column]
        [PrimaryKey]
        [DisplayName("Note ID")]
        public int? NoteID
        {
            get
            {
                return noteID;
            }

            set
            {
                noteID = value;
            }
        }

        /// <summary>
        /// Two validators are attached: required, and a 256-character maximum. Their OrderNumber
        /// values are 1 and 2, in that order.
        /// </summary>
        [Column]
        [DisplayName("Description")]
        [norteNia.Validation.Attributes.RequiredValidatorAttribute(OrderNumber=1)]
        [norteNia.Validation.Attributes.StringMaxLengthValidatorAttribute(MaxLength = 256, OrderNumber = 2)]
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }


        /// <summary>
        /// Nullable, so a note may carry no date at all. No validator is attached.
        /// </summary>
        [Column]
        [DisplayName("Date")]
        public DateTime? Date
        {
            get
            {
                return date;
            }

            set
            {
                date = value;
            }
        }

        [Column]
        [DisplayName("Done")]
        public bool IsDone
        {
            get
            {
                return isDone;
            }

            set
            {
                isDone = value;
            }
        }

        [Column]
        public override bool IsDebugObject
        {
            get
            {
                return isDebugObject;
            }

            set
            {
                isDebugObject = value;
            }
        }

        /// <summary>
        /// Unlike LogRecord.Account, this relation has no AllowNulls attribute. Saving or deleting
        /// a note sets no cascade to the account.
        /// </summary>
        [ManyToOneRelation("AccountID", "AccountID", "Accounts", "AccountID")]
        [SaveAction(CascadeTypes.None)]
        [DeleteAction(CascadeTypes.None)]
        public Account Account
	    {
		    get { return account;}
		    set { account = value;}
	    }
        #endregion Primary properties
        #endregion Properties

        public Note()
        {

        }
    }
}
