using Core.DBO.Config.Attributes;
using Core.DBO.Service.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Attributes
{
    /// <summary>
    /// Specific attribute values
    /// </summary>
    [Table("AttributeValues", EntityTitle = "Attribute Value")]
    public class AttributeValue : DBBusinessObject<AttributeValue>
    {
        /// <summary>
        /// Attribute value identifier property name
        /// </summary>
        public const string PAttributeValueID = "AttributeValueID";

        /// <summary>
        /// The value property name
        /// </summary>
        public const string PValue = "Value";
        
        /// <summary>
        /// Attribute identifier property name
        /// </summary>
        public const string PAttributeID = "AttributeID";

        /// <summary>
        /// The is debug object property name
        /// </summary>
        public const string PIsDebugObject = "IsDebugObject";
        
        /// <summary>
        /// Parent value property name
        /// </summary>
        public const string PParentValue = "ParentValue";

        /// <summary>
        /// Parent value identifier property name
        /// </summary>
        public const string PParentValueID = "ParentValue.AttributeValueID";

        /// <summary>
        /// Parent value's value property name
        /// </summary>
        public const string PParentValueValue = "ParentValue.Value";
        
        #region Private variables

        /// <summary>
        /// Backing fields; the parent value is a self-reference to another row of the same table.
        /// </summary>
        private int? attributeValueID;
        private string value;
        private int? attributeID;
        private AttributeValue parentValue;

        private bool isDebugObject;

        #endregion

        #region Properties
        
        /// <summary>
        /// Gets or sets the attribute value id.
        /// </summary>
        /// <value>The attribute value id.</value>
        [Column]
        [PrimaryKey]
        [DisplayName("AttributeValueID")]
        [RequiredValidator]
        public int? AttributeValueID
        {
            // The primary key carries a required validator, so whether it is assigned before the
            // first save depends on how the service handles validation.
            get { return attributeValueID; }
            set { attributeValueID = value; }
        }
        
        /// <summary>
        /// Gets or sets the attribute value.
        /// </summary>
        /// <value>The attribute value.</value>
        [DisplayName("Value")]
        [RequiredValidator(OrderNumber = 1)]
        [RequiredValidator(RuleSet = "Grid")]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
        [StringMaxLengthValidator(MaxLength = 50, RuleSet = "Grid")]
        [UniqueValidator(RuleSet = "Grid")]
        [Column]
        public string Value
        {
            // Full edits allow up to 255 characters while the Grid rule set allows only 50 and
            // also requires uniqueness, so a long value saved from the full form fails validation
            // if it is later edited in the grid.
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Gets or sets the attribute id.
        /// </summary>
        /// <value>The attribute id.</value>
        [Column]
        [DisplayName("AttributeID")]
        public int? AttributeID
        {
            // Plain identifier column with no relation object; nothing in this class checks that
            // it refers to an existing attribute.
            get { return attributeID; }
            set { attributeID = value; }
        }

        /// <summary>
        /// Gets or sets the parent value.
        /// </summary>
        /// <value>The parent value.</value>
        [DisplayName("Parent Attribute Value")]
        [ManyToOneRelation("ParentAttributeValueID", "AttributeValueID", "AttributeValues", "AttributeValueID", MainTableAlias = "ParentValue")]
        public AttributeValue ParentValue
        {
            // Stored in ParentAttributeValueID and joined under the alias ParentValue, the prefix
            // used by PParentValueID and PParentValueValue. Unlike Attribute, there is no cycle
            // check here.
            get { return parentValue; }
            set { parentValue = value; }
        }

        /// <summary>
        /// Represent that object is debug mode.
        /// </summary>
        /// <value><c>true</c> if this instance is debug object; otherwise, <c>false</c>.</value>
        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            // Backs the framework debug-object flag.
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }
        
        #endregion

        #region Overrides
        
        /// <summary>
        /// Object's service used inside business logic.
        /// </summary>
        /// <value>The factory.</value>
        public override Factory<AttributeValue> Factory
        {
            get
            {
                // Returns the shared attribute value service singleton.
                return AttributeValueService.Instance;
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
            // Returns null when Value is unset.
            return Value;
        }
        
        /// <summary>
        /// Entity Configuration. Used to retreive schema of underlying DataBase table
        /// </summary>
        /// <value>The entity config.</value>
        public override IBaseEntityConfig Config
        {
            get
            {
                return Config<AttributeValueConfig>.Current;
            }
        }

        #endregion
    }
}
