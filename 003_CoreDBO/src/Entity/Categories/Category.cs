/*
 * Describes a category row in a tree of categories, scoped to one site, that can also appear in
 * search results. Each category can point to a parent category in the same table; a category with
 * no parent is a root. The tree-node members turn the parent link and a counted number of
 * sub-categories into the IDs and child flag a tree needs. The searchable-item members map the
 * category onto a product-like shape, filling only the title and image. CategoryService.Instance
 * supplies the factory, and CategoryConfig supplies the configuration.
 */
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Categories;
using Core.DBO.Service.Categories;
using System.Collections.Generic;
using System.Linq;
using norteNia.Core.Model;
using norteNia.Core.Extension;
using norteNia.Core.Validation;
using Regex = norteNia.Core.Validation.Regex;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Web;

namespace Core.DBO.Entity.Categories
{
    [Table("Categories", EntityTitle = "Category")]
    public class Category : DBBusinessObject<Category>, ITreeNode, ISearchableItem, IDefaultFilter
    {
        /// <summary>
        /// Property-path constants for building query expressions, as Condition does with PSiteID.
        /// The dotted ones, such as PParentCategoryName ("ParentCategory.Name") or PImageFileName
        /// ("Image.FileName"), reach into the related object instead of naming a column of this
        /// row.
        /// </summary>
        public const string NoImageFileName = "noimage.png";
        public const string PCategoryID = "CategoryID";
        public const string PParentCategory = "ParentCategory";
        public const string PParentCategoryName = PParentCategory + ".Name";
        public const string PParentCategoryID = PParentCategory + ".CategoryID";
        public const string PName = "Name";
        public const string PUrl = "Url";
        public const string PMetaTitle = "MetaTitle";
        public const string PMetaKeywords = "MetaKeywords";
        public const string PMetaDescription = "MetaDescription";
        public const string PSubscriptionOnly = "SubscriptionOnly";
        public const string PIsDebugObject = "IsDebugObject";
        public const string POrderNumber = "OrderNumber";        
        public const string PEnabled = "Enabled";
        public const string PImage = "Image";
        public const string PImageTitle = PImage + ".Title";
        public const string PImageFileName = PImage + ".FileName";
        public const string PSiteID = "SiteID";
                
        private int? categoryID;
        private Category parentCategory;       
        private string name;
        private string metaTitle;        
        private string metaKeywords;        
        private string metaDescription;        
        private string url;        
        private bool subscriptionOnly;
        private bool isDebugObject;
        private int? childCount;
        private int? orderNumber;
        private bool? enabled;
        private CategoryImage image;
        private int? siteID;

        /// <summary>
        /// Default filter that keeps only rows whose SiteID equals the SiteID of the current
        /// ApplicationInstance. Categories saved under another site ID drop out of any query that
        /// applies this filter.
        /// </summary>
        public ICriterion Condition
        {
            get { return Expression.Equal(Category.PSiteID, ApplicationInstance.Instance.SiteID); }
        }

        #region Properties
        
        [PrimaryKey]
        [Column]
        public int? CategoryID
        {
            get
            {
                return this.categoryID;
            }
            set
            {
                this.categoryID = value;
            }
        }

        /// <summary>
        /// The parent is a row of the same Categories table, so the relation gives the joined copy
        /// the alias "ParentCategory". This keeps the parent's columns apart from the child's, and
        /// the ParentCategory.* path constants above go through that alias.
        /// </summary>
        [ManyToOneRelation("ParentCategoryID", "CategoryID", "Categories", "CategoryID", MainTableAlias="ParentCategory")]        
        [AllowNulls]
        [DisplayName("Parent Category")]
        public Category ParentCategory
        {
            get
            {
                return this.parentCategory;
            }
            set
            {
                this.parentCategory = value;
            }
        }

        /// <summary>
        /// The OrderNumber values put the checks in sequence: presence first, then the
        /// 255-character limit, then uniqueness of the name.
        /// </summary>
        [RequiredValidator(OrderNumber = 1)]
        [Column]
        [DisplayName("Name")]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
        [UniqueValidator(OrderNumber = 3)]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        [StringMaxLengthValidator(MaxLength = 255)]
        [Column]
        [DisplayName("Meta Title")]
        public string MetaTitle
        {
            get
            {
                return this.metaTitle;
            }
            set
            {
                this.metaTitle = value;
            }
        }

        [Column]
        [DisplayName("Meta Keywords")]
        [StringMaxLengthValidator(MaxLength = 4000)]
        public string MetaKeywords
        {
            get
            {
                return this.metaKeywords;
            }
            set
            {
                this.metaKeywords = value;
            }
        }

       
        [Column]
        [DisplayName("Meta Description")]
        [StringMaxLengthValidator(MaxLength = 4000)]
        public string MetaDescription
        {
            get
            {
                return this.metaDescription;
            }
            set
            {
                this.metaDescription = value;
            }
        }

        /// <summary>
        /// A URL must be present, match the URL regex template, fit in 50 characters and be unique,
        /// so two categories cannot share a URL.
        /// </summary>
        [StringMaxLengthValidator(MaxLength = 50)]
        [RegularExpressionValidator(RegexKey = Regex.RegexTemplates.URL)]
        [Column]
        [DisplayName("Url")]
        [RequiredValidator]
        [UniqueValidator]        
        public string Url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
            }
        }

        [Column]
        [DisplayName("Available for subscribers only")]
        public bool SubscriptionOnly
        {
            get
            {
                return this.subscriptionOnly;
            }
            set
            {
                this.subscriptionOnly = value;
            }
        }

        [Column]
        public override bool IsDebugObject
        {
            get
            {
                return this.isDebugObject;
            }
            set
            {
                this.isDebugObject = value;
            }
        }

        /// <summary>
        /// Not a stored column but a subquery that counts rows whose ParentCategoryID equals this
        /// row's CategoryID. The {0} placeholder stands for the alias of the outer Categories row.
        /// It stays null on an object whose value was not loaded from such a query.
        /// </summary>
        [SqlExpression("select Count(*) from Categories as SubCategories where SubCategories.ParentCategoryID = {0}.CategoryID")]
        public int? ChildCount
        { 
            get
            {
                return this.childCount;
            }
            set
            {
                this.childCount = value;
            }
        }

        [Column]
        public int? OrderNumber
        {
            get
            {
                return this.orderNumber;
            }
            set
            {
                this.orderNumber = value;
            }
        }

        [Column]
        [DisplayName("Enabled")]        
        public bool? Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        /// <summary>
        /// The cascade setting marks the image to be saved together with the category.
        /// </summary>
        [ManyToOneRelation("CategoryImageID", "CategoryImageID", "CategoryImages", "CategoryImageID")]        
        [AllowNulls]
        [DisplayName("Image")]
        [SaveAction(norteNia.DAL.Enums.CascadeTypes.All)]
        public CategoryImage Image
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }
        [Column]
        public int? SiteID
        {
            get
            {
                return this.siteID;
            }
            set
            {
                this.siteID = value;
            }
        }


        #endregion

        #region DBBusinessObject<Category> implementation

        /// <summary>
        /// Routes the base class's data operations for Category through the CategoryService
        /// singleton.
        /// </summary>
        public override norteNia.DAL.BusinessObjects.Factory<Category> Factory
        {
            get { return CategoryService.Instance; }
        }

        #endregion

        /// <summary>
        /// Tests the loaded parent reference, not a stored ID, so a category whose parent was not
        /// loaded also reads as a root.
        /// </summary>
        public bool IsRoot
        {
            get { return this.ParentCategory == null; }
        }

        #region object Overridden implementations

        public override string ToString()
        {
            return Name.NullSafe();
        }
        
                    
        #endregion


        #region ITreeNode Implementation

        /// <summary>
        /// Never returns null despite the int? type: an unsaved category with no CategoryID reports
        /// -1.
        /// </summary>
        int? ITreeNode.ID 
        {
            get 
            {
                int id = -1;
                
                if(this.CategoryID.HasValue)
                    id = this.CategoryID.Value;
                
                return id;
            }
        }

        /// <summary>
        /// Null both for a root and for a parent object that has no CategoryID yet.
        /// </summary>
        int? ITreeNode.ParentID
        {
            get 
            {
                int? id = null;
                
                if(this.ParentCategory != null)
                    id = this.ParentCategory.CategoryID;
                
                return id;
            }
        }

        /// <summary>
        /// A null ChildCount counts as no children. For example, a count of 3 gives true, while 0
        /// or null gives false.
        /// </summary>
        bool ITreeNode.HasChildren
        {
            get
            {
                int? childCount = ChildCount;

                return childCount.GetValueOrDefault() > 0 && childCount.HasValue;
            }
        }
        #endregion

        #region ISearchableItem Implementation

        /// <summary>
        /// The category name doubles as the search title, and setting Title writes straight through
        /// to Name.
        /// </summary>
        public string Title
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        /// <summary>
        /// Categories have no descriptions or price, so these getters return empty values and the
        /// setters throw the assigned value away.
        /// </summary>
        public string ShortDescription
        {
            get { return string.Empty; }
            set { }
        }

        public string Description
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// Reports the image's Title, not its FileName, and returns an empty string when no image
        /// is attached.
        /// </summary>
        public string ImageName
        {
            get { return this.image == null ? string.Empty : this.image.Title; }
            set { }
        }

        public decimal? Price
        {
            get { return null; }
            set { }
        }
        #endregion


        #region DBBusinessObject implementation

        /// <summary>
        /// Returns the current CategoryConfig instance as the entity's configuration.
        /// </summary>
        public override IBaseEntityConfig Config
        {
            get { return Config<CategoryConfig>.Current; }
        }

        #endregion
    }
}
