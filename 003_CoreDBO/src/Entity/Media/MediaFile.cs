/*
 * Records a media file in MediaFiles, with a required title and a required file name, each capped
 * at 255 characters, plus a debug flag and a site ID. As with MediaCategory, its IDefaultFilter
 * condition matches the current application site. Saving and loading go through
 * MediaFileService.Instance, and configuration comes from the current MediaFileConfig.
 * MediaFileMediaCategory links files to categories.
 */
using System;
using norteNia.DAL;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation;
using norteNia.Validation.Attributes;
using norteNia.DAL.Enums;

using norteNia.BLL.Web;

using Core.DBO.Config.Media;
using Core.DBO.Service.Media;
using norteNia.Core.Config.Constants;

namespace Core.DBO.Entity.Media
{
    [Table("MediaFiles", EntityTitle = "Media File")]
    public class MediaFile : DBBusinessObject<MediaFile>, IDefaultFilter
    {
        #region namespace constant definition region

        public const string PMediaFileID = "MediaFileID";
        public const string PTitle = "Title";
        public const string PFileName = "FileName";
        public const string PSiteID = "SiteID";
        
        #endregion
        #region Constructors

        public MediaFile()
        {
        }

        #endregion
        #region field definition region

        private Int32? mediaFileID = null;
        private String title = null;
        private String fileName = null;
        private Boolean isDebugObject = false;
        private Int32? siteID = null;
        #endregion

        #region Properties definition region
        [Column]
        [PrimaryKey]
        public Int32? MediaFileID
        {
            get { return this.mediaFileID; }
            set { this.mediaFileID = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("Title")]
        [StringMaxLengthValidator(MaxLength = 255)]
        public String Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        /// <summary>
        /// MediaFileFilter matches this column with LIKE patterns on the name's ending, so
        /// extension filters work only when the stored name ends in its extension.
        /// </summary>
        [Column]
        [StringMaxLengthValidator(MaxLength=255)]
        [RequiredValidator]
        [DisplayName("File")]
        public String FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        
        [Column]
        public override Boolean IsDebugObject
        {
            get { return isDebugObject; }
            set { this.isDebugObject = value; }
        }
              
        [Column]
        public Int32? SiteID {
            get { return siteID; }
            set { siteID = value; }
        }
        #endregion
        #region Overrides
        public override Factory<MediaFile> Factory
        {
            get { return MediaFileService.Instance; }
        }

        /// <summary>
        /// Evaluated again on every read, so it compares SiteID with the site that is current at
        /// that moment.
        /// </summary>
        public norteNia.DAL.Queries.Expressions.ICriterion Condition
        {
            get {
                return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID);
            }
        }
        #endregion

        /// <summary>
        /// Returns Title as it stands, so a file whose title has not been set gives null.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }

        public override IBaseEntityConfig Config
        {
            get { return Config<MediaFileConfig>.Current; }
        }
    }
}
