/*
 * Maps a row of HelpArticleTypes: a numeric key and a required name of at most 256 characters. The
 * table is flagged as not debugable, and the class keeps no debug flag of its own.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Helps
{
    using System;
    using Core.DBO.Entity.Helps;

    

    [Table("HelpArticleTypes", IsDebugable = false)]
    public class HelpArticleType : DBBusinessObject<HelpArticleType>
    {
        #region Attributes

        private Nullable<Int32> helpArticleTypeID;
        
        
        private String name;
        #endregion
        
        #region Properties
        
        /// <summary>
        /// Not an identity key, so type IDs are supplied rather than generated; the nullable type
        /// lets an unset key read as null, while RequiredValidator still demands a value.
        /// </summary>
        [DisplayName("HelpArticleTypesID")]
        [Column]
        [PrimaryKey(IsIdentity = false)]
        [RequiredValidator]
        public Nullable<Int32> HelpArticleTypeID
        {
            set { helpArticleTypeID = value ; }            
            get { return helpArticleTypeID; }
        }
        
        /// <summary>
        /// Name is checked for presence first and for its 256-character limit second, following the
        /// OrderNumber values.
        /// </summary>
        [DisplayName("Name")]
        [Column]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 256, OrderNumber = 2)]
        public String Name
        {
            set { name = value ; }            
            get { return name; }
        }
        #endregion
        
        #region Constants
        public const String PHelpArticleTypeID = "HelpArticleTypeID";
        public const String PName = "Name";
        public const String PIsDebugObject = "IsDebugObject";
        #endregion
    }
}
