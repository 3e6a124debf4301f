using System;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using Core.DBO.Entity.Attributes;
using norteNia.Validation.Attributes;
using norteNia.DAL.Enums;
using Core.DBO.Config.Products;
using norteNia.Core.Config.Constants;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.DBO.Entity.Products
{
	/// <summary>
	/// represents a attribute assigned to a product
	/// </summary>
	[Table("ProductsAttributes", EntityTitle = "Product Attribute")]
	[BindingEntity("Product", "Attribute", "Product.ProductID", "Attribute.AttributeID")]
	public class ProductAttribute : DBBusinessObject<ProductAttribute>
	{
		#region Properties Declaration

		/// <summary>
		/// Property paths used in criteria; dotted names such as "Product.ProductID" reach through
		/// the many-to-one relation to the related entity's key.
		/// </summary>
		public const string PProductAttributeID = "ProductAttributeID";
		public const string PProduct = "Product";
		public const string PProductID = "Product.ProductID";
		public const string PAttribute = "Attribute";
		public const string PAttributeID = "Attribute.AttributeID";
		public const string PSelectedValue = "SelectedValue";
		/// <summary>
		/// Points at the chosen value's key; SelectedValue allows nulls, so criteria on this path
		/// match no row when no value is chosen.
		/// </summary>
		public const string PSelectedValueID = "SelectedValue.AttributeValueID";
		public const string PIsDebugObject = "IsDebugObject";
		public const string PAttributeName = "Attribute.Name";
		public const string PSelectedValueValue = "SelectedValue.Value";

		private int? productAttributeID;
		private Product product;
		private Attribute attribute;
		private AttributeValue selectedValue;
		private bool isDebugObject;
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the product attribute ID.
		/// </summary>
		/// <value>The product attribute ID.</value>
		[DisplayName("ProductAttributeID"), Column]
		[PrimaryKey, RequiredValidator]
		public int? ProductAttributeID
		{
			get { return this.productAttributeID; }
			set { this.productAttributeID = value; }
		}

		/// <summary>
		/// Gets or sets the product.
		/// </summary>
		/// <value>The product.</value>
		[ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID", ParseInnerProperties=false)]
		[RequiredValidator(RuleSet="Grid")]
		[SaveAction(CascadeTypes.None)]
		[RequiredValidator]
		public Product Product
		{
			// The product is not cascaded on save, so it must already be stored before this link
			// is saved.
			get { return this.product; }
			set { this.product = value; }
		}

		/// <summary>
		/// Gets or sets the attribute.
		/// </summary>
		/// <value>The attribute.</value>
		[ManyToOneRelation("AttributeID", "AttributeID", "Attributes", "AttributeID", MainTableAlias="JoinedAttribute", ParseInnerProperties = false)]
		[RequiredValidator(RuleSet="Grid")]
		[RequiredValidator]
		[SaveAction(CascadeTypes.None)]
		public Attribute Attribute
		{
			// Joined under the alias "JoinedAttribute"; criteria written against this join must
			// use that alias.
			get { return this.attribute; }
			set { this.attribute = value; }
		}

		/// <summary>
		/// Gets or sets the selected value.
		/// </summary>
		/// <value>The value.</value>
		[ManyToOneRelation("AttributeValueID", "AttributeValueID", "AttributeValues", "AttributeValueID", MainTableAlias="SelectedValue", ParseInnerProperties=false)]
		[AllowNulls]
		[SaveAction(CascadeTypes.None)]
		public AttributeValue SelectedValue
		{
			// Optional and not cascaded; a value set here must already exist in AttributeValues.
			get { return this.selectedValue; }
			set { this.selectedValue = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is debug object.
		/// </summary>
		/// <value><c>true</c> if this instance is debug object; otherwise, <c>false</c>.</value>
		[DisplayName("IsDebugObject"), Column]
		public override bool IsDebugObject
		{
			get { return this.isDebugObject; }
			set { this.isDebugObject = value; }
		}

		#endregion

		#region Config
		/// <summary>
		/// Exposes the shared product-attribute configuration.
		/// </summary>
		public override IBaseEntityConfig Config
		{
			get { return Config<ProductAttributeConfig>.Current; }
		}

		#endregion
	}	
}
