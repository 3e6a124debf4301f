/*
 * Shows a single media file through a FilesList control and loads the upload scripts it needs.
 * OnLoad builds the file collection once, with the media directory, the thumbnails directory, an
 * image thumbnail generator and a format icon generator. It then clears the collection on every
 * load and, if MediaFile is set, adds that file, refreshes the thumbnails and binds. OnPreRender
 * registers the two upload scripts.
 */
using System;
using System.Collections.Generic;
using norteNia.Core.Config.Constants;
using norteNia.Integration.SwfUpload.Model;
using Core.DBO.Entity.Media;
using Core.Web.Constants;
using Core.Web.Objects;
using norteNia.BLL.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries;
using norteNia.Controls;

namespace Core.Web.Admin.Controls
{
	/// <summary>
	/// User control for displaying and manipulating media file images
	/// </summary>
	public class MediaFileImagesList : System.Web.UI.UserControl
	{
		private MediaFile mediaFile;
		protected FileUpload.FilesList ImagesControl;

		public MediaFile MediaFile
		{
			get { return mediaFile; }
			set { mediaFile = value; }
		}

		public bool HasElements
		{
			get
			{
				// Reflects the collection as OnLoad filled it, which is at most one file.
				return ImagesControl.FileCollection.Files.Count > 0;
			}
		}

		#region Page Events Handlers

		/// <summary>
		/// Loads client scripts
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			var scriptManager = System.Web.UI.ScriptManager.GetCurrent(Page);

			// With a ScriptManager on the page, the scripts are added through it; otherwise they
			// are registered as plain includes under their configured keys.
			if (scriptManager != null)
			{
				scriptManager.Scripts.Add(
					new System.Web.UI.ScriptReference(norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<UploadConfig>.Current.SwfUploadScriptPath));
				scriptManager.Scripts.Add(
					new System.Web.UI.ScriptReference(norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<UploadConfig>.Current.SwfUploadHandlerScriptPath));
			}
			else
			{
				Page.ClientScript.RegisterClientScriptInclude(
					Config<UploadConfig>.Current.SwfUploadScriptKey,
					norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<UploadConfig>.Current.SwfUploadScriptPath);
				Page.ClientScript.RegisterClientScriptInclude(
					Config<UploadConfig>.Current.SwfUploadHandlerScriptKey,
					norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<UploadConfig>.Current.SwfUploadHandlerScriptPath);
			}
		}

		/// <summary>
		/// Sets the content of the images collection
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Built only when absent, so the generators are added once. The clear that follows
			// runs on every load, so the collection holds only the current MediaFile.
			if (ImagesControl.FileCollection == null)
			{
				ImagesControl.FileCollection = new FileCollection(
					Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.MediaFilesDirectory, 
					Config<UploadConfig>.Current.ThumbnailsDirectory);
				ImagesControl.FileCollection.ThumbnailGenerators.Add(
					new ImageThumbnailGenerator(Config<UploadConfig>.Current.SupportedImageFormats));
				ImagesControl.FileCollection.ThumbnailGenerators.Add(
					new FormatIconsGenerator(BuildFormatIconsCollection(), norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<UploadConfig>.Current.DefaultIcon));
			}

			ImagesControl.FileCollection.Clear();

			if (MediaFile != null)
			{
				// The physical path is plain string concatenation of the base virtual URL, the
				// media directory and the file name. For a file name a.jpg, that name comes
				// straight after the directory setting, so any separator must already be part of
				// that setting.
				var path = Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.MediaFilesDirectory + MediaFile.FileName);
				var url = WebUtility.GetUrl(path, Context);
				
				ImagesControl.FileCollection.Files.Add(new File{Path = path, Url = url, Title = MediaFile.Title});
				ImagesControl.FileCollection.UpdateThumbnails();
				ImagesControl.DataBind();
			}
		}
		#endregion

		/// <summary>
		/// Each configured icon path gets the application path in front of it; the list is sized to
		/// the number of templates.
		/// </summary>
		private IEnumerable<FileFormatIcon> BuildFormatIconsCollection()
		{
			var formatIcons = new List<FileFormatIcon>(Config<UploadConfig>.Current.FormatIconsTemplates.Length);

			foreach (var template in Config<UploadConfig>.Current.FormatIconsTemplates)
			{
				formatIcons.Add(new FileFormatIcon
				                	{
				                		Extension = template.Extension,
				                		IconPath = norteNia.BLL.Web.BaseApplication.ApplicationPath + template.IconPath
				                	});
			}

			return formatIcons;
		}
	}
}
