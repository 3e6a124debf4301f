/*
 * A lookup row in MediaCategoryTypes with an integer key and a title, referenced by
 * MediaCategory.CategoryType; the table is marked as not debuggable.
 */
using System;
using norteNia.DAL;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation;
using norteNia.Validation.Attributes;
using Core.DBO.Service.Media;

namespace Core.DBO.Entity.Media
{
    [Table("MediaCategoryTypes", EntityTitle = "Media Category Type", IsDebugable = false)]
    public class MediaCategoryType : DBBusinessObject<MediaCategoryType>
    {
        #region namespace constant definition region

        public const string PMediaCategoryTypeID = "MediaCategoryTypeID";
        public const string PTitle = "Title";
        #endregion

        #region Constructors

        public MediaCategoryType()
        {

        }
        #endregion
        #region field definition region

        Int32? mediaCategoryTypeID = null;
        String title = null;
        #endregion

        #region Properties definition region
        
        /// <summary>
        /// The key is marked as not an identity column, so the ID is supplied with the rest of the
        /// values when a type is created rather than being generated by the table.
        /// </summary>
        [Column]
        [PrimaryKey(IsIdentity=false)]
        public Int32? MediaCategoryTypeID
        {
            get { return this.mediaCategoryTypeID; }
            set { this.mediaCategoryTypeID = value; }
        }

        /// <summary>
        /// Title has no validators here, so it may be null or empty.
        /// </summary>
        [Column]
        public String Title
        {
            get { return this.title; }
            set { this.title = value; }
        }
        #endregion
    }
}
