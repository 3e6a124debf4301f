using System.Collections.Generic;
using System.IO;
using System.Web;

using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.Integration.SwfUpload.Model;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Media;
using Core.Web.Constants;

namespace Core.Web.Objects.Controls.MediaLibraryExplorer
{
	/// <summary>
	/// A thumbnails provider base MediaFile components.
	/// </summary>
	public class MediaFileThumbnailsProvider : IMediaFileThumbnailsProvider
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MediaFileThumbnailsProvider"/> class.
		/// </summary>
		public MediaFileThumbnailsProvider()
		{
			// Generators are built first; the directory is resolved second and needs a current
			// HttpContext.
			InitializeThumbnailGenerators();
			InitializeThumbnailsDirectory();
		}

		private List<IThumbnailGenerator> ThumbnailGenerators { get; set; }
		private DirectoryInfo ThumbnailsDirectory { get; set; }

		/// <summary>
		/// Initializes the thumbnail generators.
		/// </summary>
		private void InitializeThumbnailGenerators()
		{
			ThumbnailGenerators = new List<IThumbnailGenerator>
			{
				new ImageThumbnailGenerator(Config<UploadConfig>.Current.SupportedImageFormats),
				new FormatIconsGenerator(BuildFormatIconsCollection(), BaseApplication.ApplicationPath + Config<UploadConfig>.Current.DefaultIcon)
			};
		}

		/// <summary>
		/// Initializes the thumbnails directory.
		/// </summary>
		private void InitializeThumbnailsDirectory()
		{
			string pathToMediaFiles = Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.MediaFilesDirectory;
			DirectoryInfo mediaFilesDirectory = new DirectoryInfo(HttpContext.Current.Server.MapPath(pathToMediaFiles));
			// Thumbnails live in a subdirectory of the media files folder.
			string pathToThumbnails = Path.Combine(mediaFilesDirectory.FullName, Config<UploadConfig>.Current.ThumbnailsDirectory);
			ThumbnailsDirectory = new DirectoryInfo(pathToThumbnails);
		}

		/// <summary>
		/// Builds the format icons collection.
		/// </summary>
		/// <returns>An instance of <see cref="IEnumerable{FileFormatIcon}"/>. It can not be null.</returns>
		private static IEnumerable<FileFormatIcon> BuildFormatIconsCollection()
		{
			IList<FileFormatIcon> fileFormatIcons = new List<FileFormatIcon>(Config<UploadConfig>.Current.FormatIconsTemplates.Length);
			foreach (FileFormatIcon fileFormatIcon in Config<UploadConfig>.Current.FormatIconsTemplates)
			{
				// Copies are made so the configured templates keep their relative paths while
				// these get the application path prefix.
				fileFormatIcons.Add(new FileFormatIcon
				{
					Extension = fileFormatIcon.Extension,
					IconPath = BaseApplication.ApplicationPath + fileFormatIcon.IconPath
				});
			}

			return fileFormatIcons;
		}				

		/// <summary>
		/// Gets a path to the thumbnail.
		/// </summary>
		/// <param name="file">A <see cref="MediaFile"/> instance.</param>
		/// <returns>The url of the thumbnail, or an empty string if no generator supports the file.</returns>
		public string GetThumbnailPath(MediaFile file)
		{
			// The extension includes the leading dot, e.g. "photo.jpg" gives ".jpg"; no extension
			// gives an empty string.
			string extension = Path.GetExtension(file.FileName);

			foreach (IThumbnailGenerator generator in ThumbnailGenerators)
			{
				// The first compatible generator wins.
				if (generator.IsCompatable(extension))
				{
					Thumbnail thumbnail = generator.GetThumbnail(file.FileName, ThumbnailsDirectory.FullName);
					return WebUtility.GetUrl(thumbnail.Path, HttpContext.Current);
				}
			}
			return string.Empty;
		}
	}
}
