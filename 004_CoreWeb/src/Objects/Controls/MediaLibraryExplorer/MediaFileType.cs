using System;
using Core.DBO.Entity.Media;

namespace Core.Web.Objects.Controls.MediaLibraryExplorer
{
	/// <summary>
	/// Represents type of the media file, that consits of it type anf filter.
	/// </summary>
	[Serializable]
	public class MediaFileType
	{
		/// <summary>
		/// Gets or sets the title of the type.
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// Gets or sets the filter of the type.
		/// </summary>
		public MediaFileFilter FileFilter { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="MediaFileType"/> class.
		/// </summary>
		public MediaFileType() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="MediaFileType"/> class.
		/// </summary>
		/// <param name="title">The title.</param>
		/// <param name="filter">The filter.</param>
		public MediaFileType(string title, MediaFileFilter filter)
		{
			// Title is also the key and list value used by MediaFilesTypeFilter, so it should be
			// unique.
			Title = title;
			FileFilter = filter;
		}
	}
}
