/*
 * Links one auto-completion keyword to one product as a row of AutoCompletedProducts. The class
 * holds only its key and two many-to-one references, each declared with CascadeTypes.None. The
 * BindingEntity attribute names the keyword and product key paths that PAutoCompletionKeywordID
 * and PProductID also spell out.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.Validation.Attributes;
using Core.DBO.Entity.Products;
using System;

namespace Core.DBO.Entity.AutoCompletionKeywords
{
	/// <summary>
	/// IsDebugable is false on the table, and unlike most entities here the class does not override
	/// IsDebugObject.
	/// </summary>
	[Table ("AutoCompletedProducts", EntityTitle = "AutoCompletedProduct", IsDebugable = false)]
	[BindingEntity ("AutoCompletionKeyword", "Product", "AutoCompletionKeyword.AutoCompletionKeywordID", "Product.ProductID")]
	public class AutoCompletedProduct : DBBusinessObject<AutoCompletedProduct>
	{
		#region Properties

		public const string PAutoCompletedProductID = "AutoCompletedProductID";

		private Nullable<int> autoCompletedProductID;
		[DisplayName (PAutoCompletedProductID), PrimaryKey, Column]
		[RequiredValidator]
		public Nullable<int> AutoCompletedProductID {
			get {
				return autoCompletedProductID;
			}
			set {
				autoCompletedProductID = value;
			}
		}

		public const string PProduct = "Product";
		/// <summary>
		/// Dotted path from this row through Product to that product's key; the same string is the
		/// second key path given to BindingEntity.
		/// </summary>
		public const string PProductID = "Product.ProductID";

		private Product product;
		/// <summary>
		/// Only this relation sets a table alias and turns off ParseInnerProperties; the keyword
		/// relation keeps the attribute's defaults.
		/// </summary>
		[SaveAction (CascadeTypes.None), ManyToOneRelation ("ProductID", "ProductID", "Products", "ProductID", MainTableAlias = "p", ParseInnerProperties = false)]
		public Product Product {
			get {
				return product;
			}
			set {
				product = value;
			}
		}

		public const string PAutoCompletionKeyword = "AutoCompletionKeyword";
		public const string PAutoCompletionKeywordID = "AutoCompletionKeyword.AutoCompletionKeywordID";

		private AutoCompletionKeyword autoCompletionKeyword;
		[SaveAction (CascadeTypes.None), ManyToOneRelation ("AutoCompletionKeywordID", "AutoCompletionKeywordID", "AutoCompletionKeywords", "AutoCompletionKeywordID")]
		public AutoCompletionKeyword AutoCompletionKeyword {
			get {
				return autoCompletionKeyword;
			}
			set {
				autoCompletionKeyword = value;
			}
		}
		#endregion

		#region Methods
		public AutoCompletedProduct ()
		{
		}
		#endregion
	}
}
