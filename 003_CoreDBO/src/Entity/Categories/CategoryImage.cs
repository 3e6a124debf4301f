/*
 * Describes an image attached to a category, with a required file name and title, and exposes it
 * through the IImage interface. Accessors only store and return their fields; ToString is the one
 * method.
 */
using norteNia.DAL.Attributes.Schema;
using Core.DBO.Entity.Media;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using System;
using norteNia.Core.Extension;

namespace Core.DBO.Entity.Categories
{
	[Table ("CategoryImages", EntityTitle = "Category Image")]
	public class CategoryImage : DBBusinessObject<CategoryImage>, IImage
	{
		#region Properties

		public const string PCategoryImageID = "CategoryImageID";

		private Nullable<int> categoryImageID;
		[PrimaryKey,Column]
		public Nullable<int> CategoryImageID {
			get {
				return categoryImageID;
			}
			set {
				categoryImageID = value;
			}
		}

		public const string PFileName = "FileName";

		private String fileName;
		/// <summary>
		/// Required like Title, but its display name is a literal rather than its P constant.
		/// </summary>
		[Column, RequiredValidator, DisplayName("File Name")]
		public String FileName {
			get {
				return fileName;
			}
			set {
				fileName = value;
			}
		}

		public const string PTitle = "Title";

		private String title;
		[Column, DisplayName(PTitle), RequiredValidator]
		public String Title {
			get {
				return title;
			}
			set {
				title = value;
			}
		}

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

		#region Methods

		/// <summary>
		/// Goes through the NullSafe extension instead of returning the Title field directly, as
		/// the other entities' ToString methods do.
		/// </summary>
		public override string ToString ()
		{
			return Title.NullSafe ();
		}

		#endregion
	}
}
