/*
 * Maps rows of the AutoCompletedContentPages table to objects that pair one AutoCompletionKeyword
 * with one ContentPage, in the same shape as AutoCompletedCategory. The primary key is a nullable
 * int. BindingEntity names both sides and ID paths that match the dotted constants. The Table
 * attribute sets IsDebugable to false, and no IsDebugObject property is declared.
 */
using System.Linq.Dynamic.Core;
using Core.DBO.Entity.Content;
using Core.DBO.Entity.Products;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.Core.Utilities;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.AutoCompletionKeywords
{
    [BindingEntity("AutoCompletionKeyword", "ContentPage",
	  "AutoCompletionKeyword.AutoCompletionKeywordID", "ContentPage.ContentPageID")]
	[Table( "AutoCompletedContentPages", EntityTitle = "AutoCompletedContentPage", IsDebugable = false)]
	public class AutoCompletedContentPage : DBBusinessObject<AutoCompletedContentPage>
	{
		#region Property Names
	  /// <summary>
	  /// These are property-name constants. The dotted ones reach each side's ID through the
	  /// related object and repeat the BindingEntity paths.
	  /// </summary>
	  public const string PAutoCompletedContentPageID = "AutoCompletedContentPageID";
		public const string PContentPage = "ContentPage";
		public const string PContentPageID = "ContentPage.ContentPageID";
	  public const string PAutoCompletionKeyword = "AutoCompletionKeyword";
	  public const string PAutoCompletionKeywordID = "AutoCompletionKeyword.AutoCompletionKeywordID";
    #endregion

		#region Private Fields

		/// <summary>
		/// This field is nullable, so a new object holds null until an ID is assigned.
		/// </summary>
		private int? autoCompletedContentPageID;
		private ContentPage contentPage;
    private AutoCompletionKeyword autoCompletionKeyword;

	  #endregion

		#region Public Members
	  /// <summary>
	  /// This is the primary key column. It is marked required even though its type allows null.
	  /// </summary>
	  [Column]
    [DisplayName(PAutoCompletedContentPageID)]
    [RequiredValidator]
    [PrimaryKey]
    public int? AutoCompletedContentPageID
    {
      get { return autoCompletedContentPageID; } 
      set { autoCompletedContentPageID = value; } 
    }

    /// <summary>
    /// This relation has no table alias and keeps the default ParseInnerProperties. It uses the
    /// same column names as the keyword relation in AutoCompletedCategory.
    /// </summary>
    [ManyToOneRelation("AutoCompletionKeywordID", "AutoCompletionKeywordID", "AutoCompletionKeywords", "AutoCompletionKeywordID")]
	  [SaveAction(CascadeTypes.None)]
	  public AutoCompletionKeyword AutoCompletionKeyword
    {
	    get { return autoCompletionKeyword; }
	    set { autoCompletionKeyword = value; }
	  }

	  /// <summary>
	  /// The content page relation uses the alias cp and ParseInnerProperties false. Like the
	  /// keyword relation, it uses SaveAction with CascadeTypes.None.
	  /// </summary>
	  [SaveAction(CascadeTypes.None)]
		[ManyToOneRelation("ContentPageID", "ContentPageID", "ContentPages", "ContentPageID", MainTableAlias = "cp", ParseInnerProperties = false)]
		public ContentPage ContentPage { get { return contentPage; } set { contentPage = value; } }

		#endregion
	}
}
