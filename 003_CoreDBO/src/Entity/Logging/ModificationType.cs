/*
 * Lookup entity that pairs a modification-type ID with its name.
 */
using System;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;

namespace Core.DBO.Entity.Logging
{
    /// <summary>
    /// IsDebugable is false, and this class declares no IsDebugObject override.
    /// </summary>
    [Table("ModificationTypes", EntityTitle = "Modification Type", IsDebugable = false)]
    public class ModificationType : DBBusinessObject<ModificationType>
    {
        #region Constants

        public const string PModificationTypeID = "ModificationTypeID";
        public const string PName = "Name";

        #endregion

        #region Fields

        private int? modificationTypeID;
        private string name;

        #endregion

        #region Public Properties

        /// <summary>
        /// IsIdentity is false, so the key is declared as not an identity and the caller supplies
        /// it; being nullable, it starts as null.
        /// </summary>
        [PrimaryKey(IsIdentity=false), Column]
        [DisplayName("Modification Type ID")]
        public int? ModificationTypeID
        {
            get { return this.modificationTypeID; }
            set { this.modificationTypeID = value; }
        }

        [Column]
        [DisplayName("Name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        #endregion

    }
}
