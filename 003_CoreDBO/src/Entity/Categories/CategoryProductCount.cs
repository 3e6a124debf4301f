/*
 * Maps rows of CategoryProductCount, pairing each category's id, parent id, name, order and
 * enabled flag with a ProductsCount number. The class declares no relations, validators or Config
 * override, so nothing here checks or links these values. CategoryID is its only key.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using System;


namespace Core.DBO.Entity.Categories
{
	[Table ("CategoryProductCount")]
	public class CategoryProductCount : DBBusinessObject<CategoryProductCount>
	{
		#region Properties

		public const string PCategoryID = "CategoryID";

		private Nullable<int> categoryID;
		[Column, PrimaryKey]
		public Nullable<int> CategoryID {
			get {
				return categoryID;
			}
			set {
				categoryID = value;
			}
		}

		public const string PParentCategoryID = "ParentCategoryID";

		/// <summary>
		/// Nullable, so a row may carry no parent category id.
		/// </summary>
		private Nullable<int> parentCategoryID;
		[Column]
		public Nullable<int> ParentCategoryID {
			get {
				return parentCategoryID;
			}
			set {
				parentCategoryID = value;
			}
		}

		public const string PName = "Name";

		private String name;
		[Column]
		public String Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}

		public const string PProductsCount = "ProductsCount";

		/// <summary>
		/// Non-nullable, unlike the id columns, so an unset count reads as 0.
		/// </summary>
		private int productsCount;
		[Column]
		public int ProductsCount {
			get {
				return productsCount;
			}
			set {
				productsCount = value;
			}
		}

		public const string POrderNumber = "OrderNumber";

		private int orderNumber;
		[Column]
		public int OrderNumber {
			get {
				return orderNumber;
			}
			set {
				orderNumber = value;
			}
		}

		public const string PEnabled = "Enabled";

		private bool enabled;
		[Column]
		public bool Enabled {
			get {
				return enabled;
			}
			set {
				enabled = value;
			}
		}

		/// <summary>
		/// Has no PIsDebugObject constant, unlike the other properties of this class.
		/// </summary>
		private bool isDebugObject = default(bool);
		[Column]
		public override bool IsDebugObject {
			get {
				return isDebugObject;
			}
			set {
				isDebugObject = value;
			}
		}
		#endregion
	}
}
