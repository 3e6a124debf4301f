/*
 * Maps rows of the AttributeCategories table to objects that link one Attribute to one Category.
 * It has an integer primary key and an IsDebugObject column. BindingEntity names the two sides and
 * their ID paths, and these paths match the PAttributeID and PCategoryID constants. Both relations
 * use SaveAction with CascadeTypes.None.
 */
using System;
using System.Linq.Dynamic.Core;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;
using norteNia.DAL.Enums;
using Core.DBO.Config.Units;
using Core.DBO.Entity.Categories;

namespace Core.DBO.Entity.Attributes
{
	[Table( "AttributeCategories", EntityTitle = "Attribute Category" )]
	  [BindingEntity("Attribute", "Category", "Attribute.AttributeID", "Category.CategoryID")]
	public class AttributeCategory : DBBusinessObject<AttributeCategory>
	{
		/// <summary>
		/// These are property-name constants. The dotted ones reach each side's ID through the
		/// related object, and they are the same strings passed to BindingEntity.
		/// </summary>
		public const string PAttributeCategoryID = "AttributeCategoryID";
		public const string PAttribute = "Attribute";
		public const string PCategory = "Category";

		public const string PAttributeID = "Attribute.AttributeID";
		public const string PCategoryID = "Category.CategoryID";

		public const string PIsDebugObject = "IsDebugObject";

		private int attributeCategoryID;
		private Attribute attribute;
		private Category category;
		private bool isDebugObject;

		/// <summary>
		/// This is the primary key column. It is a non-nullable int, so an unset ID reads as 0.
		/// </summary>
		[Column]
		[RequiredValidator]
		[PrimaryKey]
		[DisplayName(PAttributeCategoryID)]
		public int AttributeCategoryID{get{return attributeCategoryID;} set{attributeCategoryID = value;}}

		/// <summary>
		/// This relation sets ParseInnerProperties to false but gives no MainTableAlias, unlike the
		/// Category relation below.
		/// </summary>
		[ManyToOneRelation("AttributeID", "AttributeID", "Attributes", "AttributeID", ParseInnerProperties = false)]
		[SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
		public Attribute Attribute { get { return attribute; } set { attribute = value; } }

		/// <summary>
		/// This relation sets MainTableAlias to FK_AttributeCategory_Category, and like Attribute
		/// it has ParseInnerProperties false.
		/// </summary>
		[ManyToOneRelation("CategoryID", "CategoryID", "Categories", "CategoryID", MainTableAlias = "FK_AttributeCategory_Category", ParseInnerProperties = false)]
		[SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
		public Category Category { get { return category; } set { category = value; } }

/// <summary>
/// Overrides the base IsDebugObject and stores it as a column, backed by isDebugObject.
/// </summary>
[Column]
[DisplayName(PIsDebugObject)]
public override bool IsDebugObject { get { return isDebugObject; } set { isDebugObject = value; } }

	}
}
