/*
 * Joins a MediaFile to a MediaCategory as one row of MediaFileMediaCategories, with its own key
 * and a debug flag. The BindingEntity attribute names the File and Category properties and their
 * key paths, so each row pairs one file with one category. Saving and loading rely on the base
 * class defaults, since no factory or config is overridden here.
 */
using System;
using norteNia.DAL;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation;
using norteNia.Validation.Attributes;
using norteNia.DAL.Enums;

namespace Core.DBO.Entity.Media
{
    [BindingEntity("File", "Category", "File.MediaFileID", "Category.MediaCategoryID")]
    [Table("MediaFileMediaCategories", EntityTitle="Media File - Media Category")]
    public class MediaFileMediaCategory : DBBusinessObject<MediaFileMediaCategory>
    {
        #region namespace constant definition region

        public const string PMediaFileMediaCategoryID = "MediaFileMediaCategoryID";

        /// <summary>
        /// The relation properties are named File and Category, not MediaFile and MediaCategory, so
        /// paths must use these constant values rather than the type names.
        /// </summary>
        public const string PMediaFile = "File";
        public const string PMediaCategory = "Category";
        public const string PMediaFileID = "File.MediaFileID";
        public const string PMediaCategoryID = "Category.MediaCategoryID";
        public const string PIsDebugObject = "IsDebugObject";

        #endregion
        #region field definition region
        Int32? mediaFileMediaCategoryID = null;
        MediaFile file = null;
        MediaCategory category = null;
        Boolean isDebugObject = false;
        #endregion

        #region Properties definition region
        
        [Column]
        [PrimaryKey]
        public Int32? MediaFileMediaCategoryID
        {
            get { return this.mediaFileMediaCategoryID; }
            set { this.mediaFileMediaCategoryID = value; }
        }

        /// <summary>
        /// Neither relation cascades on save, so the file and the category must be saved on their
        /// own; this record only links them.
        /// </summary>
        [ManyToOneRelation("MediaFileID", "MediaFileID", "MediaFiles", "MediaFileID")]
        [SaveAction(CascadeTypes.None)]
        public MediaFile File
        {
            get { return this.file; }
            set { this.file = value; }
        }

        
        [SaveAction(CascadeTypes.None)]
        [ManyToOneRelation("MediaCategoryID", "MediaCategoryID", "MediaCategories", "MediaCategoryID")]
        public MediaCategory Category
        {
            get { return this.category; }
            set { this.category = value; }
        }
        
        [Column]
        public override Boolean IsDebugObject
        {
            get { return isDebugObject; }
            set { this.isDebugObject = value; }
        } 
        #endregion
    }
}
