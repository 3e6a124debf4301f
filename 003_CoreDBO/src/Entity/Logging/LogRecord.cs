/*
 * Describes one audit entry: which kind of entity changed, which entity ID, what kind of change
 * was made, when, by which account, and an optional title. The class is mapped to the LogRecords
 * table. The P* constants give callers the property names to use in queries. The Factory override
 * links the entity to LogRecordService's shared instance. EntityType and ModificationType are
 * lookup rows of the same types held by LoggableEntityTypeCollection and
 * ModificationTypeCollection.
 */
using System;
using norteNia.Core.Security;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Logging;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.Validation.Attributes;
using Core.DBO.Static;

namespace Core.DBO.Entity.Logging
{
    [Table("LogRecords", EntityTitle = "LogRecord")]
    public class LogRecord : DBBusinessObject<LogRecord>
    {
        /// <summary>
        /// Property names and dotted paths for building criteria. A dotted entry such as
        /// Account.Login reaches into the related entity, in the same style the services use with
        /// Expression.Equal("Customer.CustomerID", ...). Renaming a property means updating its
        /// constant here.
        /// </summary>
        public const string PLogRecordID = "LogRecordID";
        public const string PEntityType = "EntityType";
        public const string PEntityTypeName = "EntityType.Name";
        public const string PModificationType = "ModificationType";
        public const string PModificationTypeID = "ModificationType.ModificationTypeID";
        public const string PEntityID = "EntityID";
        public const string PModificationTime = "ModificationTime";
        public const string PAccount = "Account";
        public const string PAccountLogin = "Account.Login";
        public const string PAccountID = "Account.AccountID";
        public const string PTitle = "Title";
        public const string PIsDebugObject = "IsDebugObject";

        #region Fields

        private int? logRecordID;
        private LoggableEntityType entityType;
        private string title;
        private ModificationType modificationType;
        private int? entityID;
        private DateTime modificationTime;
        private Account account;
        private bool isDebugObject;
        #endregion Fields

        #region Properties

        #region Primary properties

        [Column]
        [PrimaryKey]
        [DisplayName("LogRecordID")]
        public int? LogRecordID
        {
            get { return logRecordID; }
            set { logRecordID = value; }
        }

        /// <summary>
        /// Many-to-one link to LoggableEntityTypes through LoggableEntityTypeID. It carries a
        /// RequiredValidator, so a record is meant to name its entity type.
        /// </summary>
        [ManyToOneRelation("LoggableEntityTypeID", "LoggableEntityTypeID", "LoggableEntityTypes", "LoggableEntityTypeID")]
        [SaveAction(CascadeTypes.None)]
        [DisplayName("Entity Type")]
        [RequiredValidator]
        public LoggableEntityType EntityType
        {
            get { return entityType; }
            set { entityType = value; }
        }

        [ManyToOneRelation("ModificationTypeID", "ModificationTypeID", "ModificationTypes", "ModificationTypeID")]
        [SaveAction(CascadeTypes.None)]
        [DisplayName("Modification Type")]
        [RequiredValidator]
        public ModificationType ModificationType
        {
            get { return modificationType; }
            set { modificationType = value; }
        }

        /// <summary>
        /// Holds only the numeric ID of the changed entity, not a relation. EntityType says which
        /// table that ID belongs to.
        /// </summary>
        [Column]
        [DisplayName("EntityID")]
        [RequiredValidator]
        public int? EntityID
        {
            get { return entityID; }
            set { entityID = value; }
        }

        /// <summary>
        /// This is a non-nullable DateTime, so a record that was never assigned a time holds
        /// default(DateTime), not null.
        /// </summary>
        [Column]
        [DisplayName("ModificationTime")]
        [RequiredValidator]
        public DateTime ModificationTime
        {
            get { return modificationTime; }
            set { modificationTime = value; }
        }

        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }

        /// <summary>
        /// This is the one optional relation here. It has AllowNulls and no RequiredValidator, so a
        /// record may name no account.
        /// </summary>
        [ManyToOneRelation("AccountID", "AccountID", "Accounts", "AccountID")]
        [SaveAction(CascadeTypes.None)]
        [DeleteAction(CascadeTypes.None)]
        [AllowNulls]
        public Account Account
        {
            get { return account; }
            set { account = value; }
        }

        [Column]
        [DisplayName("Title")]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        #endregion Primary properties
        #endregion Properties

        public LogRecord()
        {
        }

        /// <summary>
        /// Returns LogRecordService's shared instance as the factory for this entity type.
        /// </summary>
        public override Factory<LogRecord> Factory
        {
            get { return LogRecordService.Instance; }
        }
    }
}
