/*
 * Describes a media category stored in MediaCategories. It has a required title of up to 255
 * characters, a required category type, an optional parent category that forms a tree, a debug
 * flag and a site ID. Through IDefaultFilter it exposes a condition that matches the current
 * application site, so category lists can be limited to that site. Saving and loading go through
 * MediaCategoryService.Instance, and settings come from the current MediaCategoryConfig.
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

using Core.DBO.Service.Media;
using Core.DBO.Config.Media;

using norteNia.Core.Config.Constants;

namespace Core.DBO.Entity.Media
{
    [Table("MediaCategories", EntityTitle = "Media Category")]
    public class MediaCategory : DBBusinessObject<MediaCategory>, IDefaultFilter
    {
        #region namespace constant definition region

        public const string PMediaCategoryID = "MediaCategoryID";
        public const string PTitle = "Title";        
        /// <summary>
        /// Dotted constants address fields of the related category or type, such as the parent's
        /// key or the type's title, for sorting and filtering on joined data.
        /// </summary>
        public const string PParetCategoryID = "Parent.MediaCategoryID";
        public const string PCategoryTypeID = "CategoryType.MediaCategoryTypeID";

        public const string PParentTitle = "Parent.Title";
        public const string PCategoryTypeTitle = "CategoryType.Title";


        /// <summary>
        /// PParen and PCategoryType name the relation properties themselves rather than a field
        /// inside them.
        /// </summary>
        public const string PParen = "Parent";
        public const string PCategoryType = "CategoryType";

        public const string PSiteID = "SiteID";

        #endregion
        #region Constructors

        public MediaCategory()
        {
        }

        #endregion
        #region field definition region

        Int32? mediaCategoryID = null;
        String title = null;
        Core.DBO.Entity.Media.MediaCategoryType categoryType = null;
        Core.DBO.Entity.Media.MediaCategory parent = null;
        Boolean isDebugObject = false;
        Int32? siteID = null;
        #endregion

        #region Properties definition region
        [Column]
        [PrimaryKey]
        public Int32? MediaCategoryID
        {
            get { return this.mediaCategoryID; }
            set { this.mediaCategoryID = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("Title")]
        [StringMaxLengthValidator(MaxLength=255)]
        public String Title
        {
            get { return this.title; }
            set { this.title = value; }
        }
        
        /// <summary>
        /// Parent points back into the same MediaCategories table, so the relation gives that join
        /// its own alias, ParentCategory, to keep it apart from the main row. AllowNulls lets
        /// top-level categories have no parent.
        /// </summary>
        [AllowNulls]
        [DisplayName("Parent Category")]
        [ManyToOneRelation("ParentMediaCategoryID", "MediaCategoryID", "MediaCategories", "MediaCategoryID", MainTableAlias = "ParentCategory")]
        public MediaCategory Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }

        [RequiredValidator]
        [DisplayName("Category Type")]
        [ManyToOneRelation("MediaCategoryTypeID", "MediaCategoryTypeID", "MediaCategoryTypes", "MediaCategoryTypeID")]
        public MediaCategoryType CategoryType
        {
            get { return this.categoryType; }
            set { this.categoryType = value; }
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
        public override Factory<MediaCategory> Factory
        {
            get { return MediaCategoryService.Instance; }
        }

        /// <summary>
        /// Built anew on each read from ApplicationInstance.Instance.SiteID, so the filter follows
        /// whatever site is current when it is read, not the site current when the category was
        /// loaded.
        /// </summary>
        public norteNia.DAL.Queries.Expressions.ICriterion Condition
        {
            get {
                return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID);
            }
        }
        #endregion
        /// <summary>
        /// Returns the title when it is non-empty, for example "Banners"; a null or empty title
        /// falls back to the base class text.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(this.Title)) {
                return Title;
            }
            return base.ToString();
        }

        #region Overrides

        /// <summary>
        /// Returns the current MediaCategoryConfig as this entity's configuration each time the
        /// property is read.
        /// </summary>
        public override IBaseEntityConfig Config {
            get {
                return Config<MediaCategoryConfig>.Current;
            }
        } 

        #endregion
    }
}
