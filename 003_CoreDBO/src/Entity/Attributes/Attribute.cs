using Core.DBO.Config.Attributes;
using Core.DBO.Entity.Attributes.Validation;
using Core.DBO.Service.Attributes;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.DAL.Queries.Expressions;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Attributes
{
    /// <summary>
    /// An attribute is a building block of a product. It represents an aspect of a product's abstract nature.
    /// The main difference between attributes and options is that attributes are descriptive while options are alternatives.
    /// </summary>
    [Table("Attributes", EntityTitle = "Attribute")]
    public class Attribute : DBBusinessObject<Attribute>
    {
        /// <summary>
        /// Attribute identifier property name
        /// </summary>
        public const string PAttributeID = "AttributeID";

        /// <summary>
        /// The name property name
        /// </summary>
        public const string PName = "Name";

        /// <summary>
        /// The description property name
        /// </summary>
        public const string PDescription = "Description";

        /// <summary>
        /// The is customer attribute property name
        /// </summary>
        public const string PIsCustomerAttribute = "IsCustomerAttribute";

        /// <summary>
        /// The parent attribute property name
        /// </summary>
        public const string PParentAttribute = "ParentAttribute";

        /// <summary>
        /// The parent attribute identifier property name
        /// </summary>
        public const string PParentAttributeID = "ParentAttribute.AttributeID";

        /// <summary>
        /// The is debug object property name
        /// </summary>
        public const string PIsDebugObject = "IsDebugObject";

        /// <summary>
        /// The parent attribute name property name
        /// </summary>
        public const string PParentAttributeName = "ParentAttribute.Name";

        /// <summary>
        /// The site_id property name
        /// </summary>
        public const string PSiteID = "SiteID";

        #region Private variables

        /// <summary>
        /// Backing fields for the attribute columns and for its optional parent relation.
        /// </summary>
        private int? attributeID;
        private string name;
        private string description;
        private bool isCustomerAttribute;
        private bool isDebugObject;
        private Attribute parentAttribute;
        private int? siteID;

        #endregion

        #region Properties
        
        /// <summary>
        /// Gets or sets the attribute identifier.
        /// </summary>
        /// <value>The attribute identifier.</value>
        [DisplayName("AttributeID")]
        [Column]
        [PrimaryKey]
        public int? AttributeID
        {
            // Null until the attribute is first saved.
            get { return attributeID; }
            set { attributeID = value; }
        }
        
        /// <summary>
        /// Gets or sets the name of the attribute.
        /// </summary>
        /// <value>The name of the attribute.</value>
        [DisplayName("Name")]
        [Column]
        [RequiredValidator]
        [RequiredValidator(RuleSet = "Grid")]
        [StringMaxLengthValidator(MaxLength = 50)]
        [StringMaxLengthValidator(MaxLength = 50, RuleSet = "Grid")]
        [UniqueValidator]
        [UniqueValidator(RuleSet = "Grid")]
        public string Name
        {
            // The "Grid" rule set repeats the default rules, so inline grid edits enforce the same
            // required, 50-character and uniqueness checks as the full form.
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the attribute's description.
        /// </summary>
        /// <value>The attribute description.</value>
        [DisplayName("Description")]
        [Column]
        [StringMaxLengthValidator(MaxLength = 255)]
        public string Description
        {
            // Optional, limited to 255 characters, with no Grid rule set, so grid edits leave it
            // unchecked.
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Represents whether attribute can be used as filter
        /// </summary>
        /// <value><c>true</c> if this instance is customer attribute; otherwise, <c>false</c>.</value>
        [DisplayName("Used as advanced filter")]
        [Column]
        [RequiredValidator]
        public bool IsCustomerAttribute
        {
            // Because this is a non-nullable bool, the required validator is always satisfied; an
            // unset value simply saves as false.
            get { return isCustomerAttribute; }
            set { isCustomerAttribute = value; }
        }

        /// <summary>
        /// Gets or sets the parent attribute.
        /// </summary>
        /// <value>The parent attribute.</value>
        [DisplayName("Parent Attribute")]
        [ManyToOneRelation("ParentAttributeID", "AttributeID", "Attributes", "AttributeID", MainTableAlias = "ParentAttribute", ParseInnerProperties = false)]
        [AllowNulls]
        [AttributeCyclicDependencyValidator]
        [AttributeCyclicDependencyValidator(RuleSet = "Grid")]
        public Attribute ParentAttribute
        {
            // Self-reference stored in ParentAttributeID and joined under the alias
            // ParentAttribute, which is why PParentAttributeID and PParentAttributeName carry that
            // prefix. Null means a top-level attribute, and the cyclic-dependency validator, run
            // in both rule sets, stops an attribute from becoming its own ancestor.
            get { return parentAttribute; }
            set { parentAttribute = value; }
        }

        /// <summary>
        /// Represent that object is debug mode.
        /// </summary>
        /// <value><c>true</c> if this instance is debug object; otherwise, <c>false</c>.</value>
        [DisplayName("IsDebugObject")]
        [Column]
        public override bool IsDebugObject
        {
            // Backs the framework debug-object flag.
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }


        /// <summary>
        /// Gets or sets the site identifier.
        /// </summary>
        /// <value>The site identifier.</value>
        [Column]
        public int? SiteID
        {
            // Compared by Condition against the site of the current application instance.
            get { return siteID; }
            set { siteID = value; }
        }
        
        #endregion
        
        #region Override methods

        /// <summary>
        /// Act like default filter
        /// </summary>
        public ICriterion Condition
        {
            // Reads the site of the current application instance on every access. This class does
            // not declare IDefaultFilter, so nothing here shows the filter being applied
            // automatically.
            get { return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID); }
        }

        /// <summary>
        /// Object's service used inside business logic.
        /// </summary>
        /// <value>The factory.</value>
        public override Factory<Attribute> Factory
        {
            get
            {
                // Returns the shared attribute service singleton.
                return AttributeService.Instance;
            }
        }
       /// <summary>
        /// Gets string representation of object.
        /// </summary>
        /// <returns>
        /// A string which can represent value of object
        /// </returns>
        public override string ToString()
        {
            // Returns null when Name is unset.
            return Name;
        }
        
        /// <summary>
        /// Entity Configuration. Used to retreive schema of underlying DataBase table
        /// </summary>
        /// <value>The entity config.</value>
        public override IBaseEntityConfig Config
        {
            get
            {
                return Config<AttributeConfig>.Current;
            }
        }
        
        #endregion
    }
}
