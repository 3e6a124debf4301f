/*
 * Maps rows of the AutoCompletedCategories table to objects that pair one AutoCompletionKeyword
 * with one Category. The primary key is a nullable int. BindingEntity names the two sides and ID
 * paths that match the dotted constants. The Table attribute sets IsDebugable to false, and the
 * class declares no IsDebugObject property, unlike AttributeCategory.
 */
using System.Linq.Dynamic.Core;
using Core.DBO.Entity.Categories;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.Core.Utilities;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.AutoCompletionKeywords
{
    [BindingEntity("AutoCompletionKeyword", "Category",
	  "AutoCompletionKeyword.AutoCompletionKeywordID", "Category.CategoryID")]
	[Table( "AutoCompletedCategories", EntityTitle = "AutoCompletedCategory", IsDebugable = false)]
	public class AutoCompletedCategory : DBBusinessObject<AutoCompletedCategory>
	{
		#region Property Names
	  /// <summary>
	  /// These are property-name constants. The dotted ones reach each side's ID through the
	  /// related object and match the paths given to BindingEntity.
	  /// </summary>
	  public const string PAutoCompletedCategoryID = "AutoCompletedCategoryID";
		public const string PCategory = "Category";
		public const string PCategoryID = "Category.CategoryID";
	  public const string PAutoCompletionKeyword = "AutoCompletionKeyword";
	  public const string PAutoCompletionKeywordID = "AutoCompletionKeyword.AutoCompletionKeywordID";

    #endregion

		#region Private Fields

		/// <summary>
		/// This field is nullable, so an object whose ID was never set holds null rather than 0.
		/// </summary>
		private int? autoCompletedCategoryID;
		private Category category;
    private AutoCompletionKeyword autoCompletionKeyword;

	  #endregion

		#region Public Members
		
    /// <summary>
    /// This is the primary key column. RequiredValidator is placed on it even though the type
    /// allows null.
    /// </summary>
    [Column]
    [DisplayName(PAutoCompletedCategoryID)]
    [RequiredValidator]
    [PrimaryKey]
    public int? AutoCompletedCategoryID 
    {
      get { return autoCompletedCategoryID; } 
      set { autoCompletedCategoryID = value; } 
    }

    /// <summary>
    /// The keyword relation sets neither MainTableAlias nor ParseInnerProperties, so it keeps their
    /// defaults.
    /// </summary>
    [SaveAction(CascadeTypes.None)]
	  [ManyToOneRelation("AutoCompletionKeywordID", "AutoCompletionKeywordID", "AutoCompletionKeywords", "AutoCompletionKeywordID")]
	  public AutoCompletionKeyword AutoCompletionKeyword
    {
	    get { return autoCompletionKeyword; }
	    set { autoCompletionKeyword = value; }
	  }

	  /// <summary>
	  /// The category relation uses the table alias c and ParseInnerProperties false. Both
	  /// relations use SaveAction with CascadeTypes.None.
	  /// </summary>
	  [SaveAction(CascadeTypes.None)]
		[ManyToOneRelation("CategoryID", "CategoryID", "Categories", "CategoryID", MainTableAlias = "c", ParseInnerProperties = false)]
		public Category Category { get { return category; } set { category = value; } }

		#endregion
	}
}
