using System.Web.UI;

using norteNia.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using Core.DBO.Entity.Media;
using norteNia.Controls.Collections.GridColumns;

namespace Core.Web.Objects.Controls.MediaLibraryExplorer
{
	/// <summary>
	/// A GridColumn that renders an MediaFile thumbnail instead of its title
	/// </summary>
	public class MediaFileImageColumn : GridColumn
	{
		private readonly IMediaFileThumbnailsProvider thumbnailsProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="MediaFileImageColumn"/> class.
		/// </summary>
		public MediaFileImageColumn()
		{
			// Each column owns its own provider, and building one reads configuration and the
			// current HttpContext.
			thumbnailsProvider = new MediaFileThumbnailsProvider();
		}

		/// <summary>
		/// Renders MediaFileImageColumn value.
		/// </summary>
		/// <param name="item">An item which should be rendered.</param>
		/// <param name="writer">The output stream to render on.</param>
		/// <param name="isActive">Indicates if this item is active.</param>
		public override void RenderValue(IBusinessObject item, HtmlTextWriter writer, bool isActive)
		{
			MediaFile mediaFile = item as MediaFile;
			// Items that are not media files render an empty cell.
			if (mediaFile == null)
				return;

			string pathToThumbnail = thumbnailsProvider.GetThumbnailPath(mediaFile);
			// No img tag is written when no generator handles the file's extension.
			if (string.IsNullOrEmpty(pathToThumbnail))
				return;

			// Alt text is shortened to the column's MaxWordLength.
			string alt = TextUtility.CutText(mediaFile.Title, MaxWordLength);

			writer.AddAttribute(HtmlTextWriterAttribute.Alt, alt);
			writer.AddAttribute(HtmlTextWriterAttribute.Src, pathToThumbnail);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}
	}
}
