/*
 * Defines a content page entity that maps the ContentPages table, validates its text fields and
 * links each page to an optional parent page of the same type. Loading and saving go through
 * ContentPageService, and settings come from ContentPageConfig. The page also serves as a tree
 * node: ID, parent ID, title and child flag come from ContentPageID, the parent relation, Header
 * and a counted ChildCount. It is a search item whose description comes from Content, and a
 * default filter that limits queries to the current site.
 */
using System;
using System.Linq;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes;
using norteNia.Core.Model;
using norteNia.Core.Extension;
using norteNia.Core.Utilities;
using norteNia.Validation.Attributes;
using norteNia.Core.Config.Constants;
using Core.DBO.Service.Content;
using Core.DBO.Config.Content;
using norteNia.DAL.Attributes.Schema;

namespace Core.DBO.Entity.Content
{
    [Table("ContentPages", EntityTitle="Content Page")]
    public class ContentPage : DBBusinessObject<ContentPage>, ITreeNode, ISearchableItem, IDefaultFilter
    {
        #region Properies' Names
        /// <summary>
        /// Dotted names such as ParentContentPage.Title address a property reached through the
        /// parent relation, while plain names match a property of this class.
        /// </summary>
        public const string PContentPageID = "ContentPageID";
        public const string PParentContentPage = "ParentContentPage";
        public const string PParentContentPageTitle = "ParentContentPage.Title";
        public const string PParentContentPageID = "ParentContentPage.ContentPageID";
        public const string PTitle = "Title";
        public const string PHeader = "Header";
        public const string PContent = "Content";
        public const string PMetaTitle = "MetaTitle";
        public const string PMetaKeywords = "MetaKeywords";
        public const string PReference = "Reference";
        public const string PMetaDescription = "MetaDescription";
        public const string PUrl = "Url";
        public const string PSubscriptionOnly = "SubscriptionOnly";
        public const string PIsDebugObject = "IsDebugObject";
        public const string PCanBeDeleted = "CanBeDeleted";
        public const string PSiteID = "SiteID";
        #endregion

        #region Fields
        int? contentPageID;
        ContentPage parentContentPage;
        string title;
        string header;
        string content;
        string url;
        string metaTitle;
        string metaKeywords;
        string metaDescription;
        bool subscriptionOnly;
        bool isDebugObject;
        /// <summary>
        /// Pages start out deletable, and only an explicit false clears this.
        /// </summary>
        bool canBeDeleted = true;
        int? reference;
        int? childCount;
        int? siteID;
        #endregion
                
        #region Properties
        [Column]
        [DisplayName("Content Page ID")]
        [PrimaryKey]
        public int? ContentPageID
        {
            get { return contentPageID; }
            set { contentPageID = value; }
        }

        /// <summary>
        /// The ParentContentPageID column joins back to ContentPages on ContentPageID, and the
        /// ParentContentPage alias keeps that second copy of the table apart from the main one.
        /// Null means a top-level page.
        /// </summary>
        [DisplayName("Parent Content Page")]
        [AllowNulls]
        [ManyToOneRelation(
            "ParentContentPageID", 
            "ContentPageID", 
            "ContentPages", 
            "ContentPageID",
            MainTableAlias = "ParentContentPage")]
        public ContentPage ParentContentPage
        {
            get { return parentContentPage; }
            set { parentContentPage = value; }
        }

        [DisplayName("Title")]
        [Column]
        [RequiredValidator(OrderNumber=1)]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string ShortDescription
        {
            // Returns Content passed through TextUtility.ShrinkText with a limit of 300. The
            // setter replaces the whole Content, not only its short form.
            get { return TextUtility.ShrinkText(Content, 300); }
            set { Content = value; }
        }

        public string Description
        {
            // A plain alias of Content in both directions.
            get { return Content; }
            set { Content = value; }
        }

        public string ImageName
        {
            // Always empty, and assignments are discarded.
            get { return String.Empty; }
            set { }
        }

        public decimal? Price
        {
            // Always null, since pages carry no price, and assignments are discarded.
            get { return null; }
            set { }
        }

        /// <summary>
        /// Required, at most 255 characters and unique, checked in that order. It is also the text
        /// that ToString and the tree title show.
        /// </summary>
        [DisplayName("Header")]
        [Column]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
		[UniqueValidator(OrderNumber = 3)]
        public string Header
        {
            get { return header; }
            set { header = value; }
        }

        [DisplayName("Content")]
        [Column]
        [RequiredValidator]
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        [DisplayName("Meta Title")]
        [Column]
        [StringMaxLengthValidator(MaxLength = 255)]
        public string MetaTitle
        {
            get { return metaTitle; }
            set { metaTitle = value; }
        }

        [DisplayName("Meta Keywords")]
        [Column]
        [StringMaxLengthValidator(MaxLength = 255)]
        public string MetaKeywords
        {
            get { return metaKeywords; }
            set { metaKeywords = value; }
        }

        [DisplayName("Reference")]
        [Column]
        public int? Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        [DisplayName("Meta Description")]
        [Column]
        [StringMaxLengthValidator(MaxLength = 255)]
        public string MetaDescription
        {
            get { return metaDescription; }
            set { metaDescription = value; }
        }

        public override Factory<ContentPage> Factory
        {
            // Loads and saves go through the ContentPageService singleton.
            get { return ContentPageService.Instance; }
        }

        /// <summary>
        /// Required, must match the Text regex template, at most 50 characters and unique.
        /// </summary>
        [DisplayName("Url")]
        [Column]
        [RequiredValidator]
        [RegularExpressionValidator(RegexKey = norteNia.Core.Validation.Regex.RegexTemplates.Text)]
        [StringMaxLengthValidator(MaxLength=50)]
        [UniqueValidator]
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        [DisplayName("Available for subscribers only")]
        [Column]
        public bool SubscriptionOnly
        {
            get { return subscriptionOnly; }
            set { subscriptionOnly = value; }
        }

        [DisplayName("IsDebugObject")]
        [Column]
        public override bool IsDebugObject
        {
            get { return isDebugObject; } 
            set { isDebugObject = value; } 
        }

        [DisplayName("Can Be Deleted")]
        [Column]
        public bool CanBeDeleted
        {
            get { return canBeDeleted; }
            set { canBeDeleted = value; }
        }

        /// <summary>
        /// This is not a stored column. It is filled from a subquery that counts pages whose
        /// ParentContentPageID equals this page's ContentPageID, with {0} standing for the outer
        /// query's table.
        /// </summary>
        [SqlExpression("select Count(*) from ContentPages as SubPages where {0}.ContentPageID = SubPages.ParentContentPageID")]
        public int? ChildCount
        {
            get { return childCount; }
            set { childCount = value; }
        }

        [Column]
        public int? SiteID
        {
            get { return siteID; }
            set { siteID = value; }
        }

        public norteNia.DAL.Queries.Expressions.ICriterion Condition
        {
            get 
            {
                // Limits queries to rows whose SiteID equals the SiteID of the running application
                // instance, which is read again on each access.
                return norteNia.DAL.Queries.Expressions.Expression.Equal(ContentPage.PSiteID, norteNia.BLL.Web.ApplicationInstance.Instance.SiteID);
            }
        }
        #endregion        

        #region Public Methods
        
        public override string ToString()
        {
            // Uses the same Header field as the tree title.
            return Header.NullSafe();
        } 

        #endregion

        #region ITreeNode Members

        int? ITreeNode.ID
        {
            get 
            { 
                // An unsaved page has no ContentPageID, so it reports -1 instead of null.
                int id = (-1);
                if (ContentPageID != null)
                    id = ContentPageID.Value;
                return id;
            }
        }

        int? ITreeNode.ParentID
        {
            get
            {
                // Null when there is no parent page, which marks a root node. A parent that has
                // not been saved also yields null.
                int? parentId = null;

                if (ParentContentPage != null)
                    parentId = ParentContentPage.ContentPageID;

                return parentId;
            }
        }

        string ITreeNode.Title
        {
            get { return Header; }
        }

        bool ITreeNode.HasChildren
        {
            // A lifted comparison: a null ChildCount gives false, as does 0, while 3 gives true.
            get { return ChildCount > 0; }
        }
        #endregion

        public override IBaseEntityConfig Config
        {
            get
            {
                // Settings come from the shared ContentPageConfig instance.
                return Config<ContentPageConfig>.Current;
            }
        }
    }
}
