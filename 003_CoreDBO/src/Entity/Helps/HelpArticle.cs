/*
 * Maps one row of the HelpArticles table to an object, with each property bound to a column or,
 * for its type, to a related HelpArticleType record. Validation attributes require a title, short
 * description, content and type, and cap title and short description at 256 characters. The string
 * constants name properties for queries, and the dotted ones reach into the related type. Config
 * returns the shared HelpArticleConfig for this entity.
 */
using System;

using norteNia.Validation.Attributes;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Helps;

namespace Core.DBO.Entity.Helps
{
	/// <summary>
	/// Entity object for HelpArticle.
	/// </summary>
	[Table("HelpArticles", EntityTitle="Help Article")]
	public class HelpArticle : DBBusinessObject<HelpArticle>
	{
		#region Public Constants

		/// <summary>
		/// Property-name strings for building queries; a dotted path such as HelpArticleType.Name
		/// reaches a property of the related type rather than a column of this table.
		/// </summary>
		public const string PHelpArticleID = "HelpArticleID";
		public const string PTitle = "Title";
		public const string PShortDescription = "ShortDescription";
		public const string PContent = "Content";
		public const string PIsDebugObject = "IsDebugObject";
		public const string PHelpArticleTypeID = "HelpArticleType.HelpArticleTypeID";
		public const string PHelpArticleType = "HelpArticleType";
		public const string PHelpArticleTypeName = "HelpArticleType.Name";

		#endregion

		#region Instance Variables

		/// <summary>
		/// Backing fields; the ID is nullable, so an article can exist with no ID assigned yet,
		/// while the debug flag defaults to false.
		/// </summary>
		private int? helpArticleID;
		private string title;
		private string shortDescription;
		private string content;
		private bool isDebugObject;
		private HelpArticleType helpArticleType;

		#endregion

		#region IBaseEntity's Members

		/// <summary>
		/// The Identity of the HelpArticle.
		/// </summary>
		[DisplayName("HelpArticleID"), Column]
		[RequiredValidator()]
		[PrimaryKey()]
		public int? HelpArticleID
		{
			get
			{
				return this.helpArticleID;
			}
			set
			{
				this.helpArticleID = value;
			}
		}

		#endregion

		#region Properties

		[DisplayName("Title"), Column]
		[RequiredValidator(OrderNumber=1)]
		[StringMaxLengthValidator(MaxLength = 256, OrderNumber = 2)]
		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}
		}

		[DisplayName("Short Description"), Column]
		[RequiredValidator(OrderNumber=1)]
		[StringMaxLengthValidator(MaxLength = 256, OrderNumber = 2)]
		public string ShortDescription
		{
			get
			{
				return this.shortDescription;
			}
			set
			{
				this.shortDescription = value;
			}
		}

		[DisplayName("Content"), Column]
		[RequiredValidator(OrderNumber = 1)]
		[StringMaxLengthValidator(MaxLength = 1073741824, OrderNumber = 2)]
		public string Content
		{
			get
			{
				return this.content;
			}
			set
			{
				this.content = value;
			}
		}

		/// <summary>
		/// Overrides the base entity's debug flag and stores it as a column of this table.
		/// </summary>
		[DisplayName("IsDebugObject"), Column]
		[RequiredValidator()]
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
		/// Carries no Column attribute: the type is linked through a many-to-one relation keyed on
		/// HelpArticleTypeID against HelpArticleTypes, and the validator makes it required.
		/// </summary>
		[DisplayName("Help Article Type")]
		[RequiredValidator()]
		[ManyToOneRelation("HelpArticleTypeID", "HelpArticleTypeID", "HelpArticleTypes", "HelpArticleTypeID")]
		public HelpArticleType HelpArticleType
		{
			get
			{
				return this.helpArticleType;
			}
			set
			{
				this.helpArticleType = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns a string that represents the title of the HelpArticle class.
		/// </summary>
		/// <returns>A string that represents the title of the HelpArticle class.</returns>
		public override string ToString()
		{
			// Returns null while Title is unset, since nothing substitutes a default.
			return Title;
		}

		public override IBaseEntityConfig Config
		{
			get
			{
				// Reads whatever Config<HelpArticleConfig>.Current holds at call time instead of
				// keeping a value on the instance.
				return Config<HelpArticleConfig>.Current;
			}
		}

		#endregion
	}
}
