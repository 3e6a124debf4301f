/*
 * Shows a product's stored files in a file-list control built on SwfUpload model types. On every
 * load it creates the list's file collection if the control has none, empties it, and, when a
 * product is set, asks the product file service for that product's files. Each stored file name is
 * mapped to a physical path and URL under the configured product files directory and added with
 * its title, and the list is then bound. Before rendering it references the SwfUpload script and
 * its handler script. Product must be assigned before Load for any files to appear.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Web.Constants;
using Core.Web.Objects.Upload;
using norteNia.BLL.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.Integration.SwfUpload.Model;

namespace Core.Web.Admin.Controls
{
	public partial class ProductFilesList : System.Web.UI.UserControl
	{
		#region Members

		/// <summary>
		/// Gets or sets the product whose files will be displayed.
		/// </summary>
		public Product Product
		{
			get { return product; }
			set { product = value; }
		}

		/// <summary>
		/// Gets a value indicating if the product files is not empty.
		/// </summary>
		public bool HasElements
		{
			// Reflects the collection as filled by the most recent OnLoad, so it is only
			// meaningful once Load has run.
			get { return ProductFilesControl.FileCollection.Files.Count > 0; }
		}

		#endregion

		#region Event Handling

		/// <summary>
		/// Registers the scripts on the page.
		/// </summary>
		/// <param name="e"><see cref="PreRender"/></param>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			var mgr = ScriptManager.GetCurrent(this.Page);
			// With an AJAX ScriptManager both scripts join its managed script list. Without one
			// they are registered as plain client script includes under their configured keys, so
			// a repeated registration with the same key is emitted once.
			if (mgr != null)
			{
				mgr.Scripts.Add(new ScriptReference(norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<UploadConfig>.Current.SwfUploadScriptPath));
				mgr.Scripts.Add(new ScriptReference(norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<UploadConfig>.Current.SwfUploadHandlerScriptPath));
			}
			else
			{
				this.Page.ClientScript.RegisterClientScriptInclude(Config<UploadConfig>.Current.SwfUploadScriptKey, norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<UploadConfig>.Current.SwfUploadScriptPath);
				this.Page.ClientScript.RegisterClientScriptInclude(Config<UploadConfig>.Current.SwfUploadHandlerScriptKey, norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<UploadConfig>.Current.SwfUploadHandlerScriptPath);
			}
		}

		/// <summary>
		/// Fills in the files on first load.
		/// </summary>
		/// <param name="e"><see cref="Load"/></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// A collection is built only when the control lacks one, so the two thumbnail
			// generators (image thumbnails for supported formats, then per-extension icons with a
			// default icon) are attached once, when the collection is created.
			if (ProductFilesControl.FileCollection == null)
			{
				ProductFilesControl.FileCollection = new FileCollection(Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.ProductFilesDirectory, Config<UploadConfig>.Current.ThumbnailsDirectory);
				ProductFilesControl.FileCollection.ThumbnailGenerators.Add(new ImageThumbnailGenerator(Config<UploadConfig>.Current.SupportedImageFormats));
				ProductFilesControl.FileCollection.ThumbnailGenerators.Add(new FormatIconsGenerator(BuildFormatIconsCollection(), norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<UploadConfig>.Current.DefaultIcon));
			}
			// Clearing on every load means the list is rebuilt from the service each request. With
			// no Product the list stays empty and is not rebound.
			ProductFilesControl.FileCollection.Clear();
			if (Product != null)
			{
				var productFiles = ProductFileService.Instance.GetFiles(Product);
				foreach (ProductFile productImage in productFiles)
				{
					// The physical path is the base virtual URL, then the product files directory,
					// then the stored file name. For a stored name report.pdf it is MapPath of
					// that prefix plus report.pdf, and the URL is derived back from this physical
					// path.
					var filePath = this.Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.ProductFilesDirectory + productImage.FileName);
					var fileUrl = WebUtility.GetUrl(filePath, this.Context);
					ProductFilesControl.FileCollection.Files.Add(new norteNia.Integration.SwfUpload.Model.File { Path = filePath, Url = fileUrl, Title = productImage.Title });
					// Thumbnails are refreshed after each file is added, inside the loop, not once
					// at the end.
					ProductFilesControl.FileCollection.UpdateThumbnails();
				}
				ProductFilesControl.DataBind();
			}
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// Builds the collection with format icons.
		/// </summary>
		/// <returns>The correspunding collection.</returns>
		private IEnumerable<FileFormatIcon> BuildFormatIconsCollection()
		{
			// The list is presized to the template count. Each icon path gets the application path
			// prefixed, while the extension is copied as is.
			var collection = new List<FileFormatIcon>(Config<UploadConfig>.Current.FormatIconsTemplates.Length);
			foreach (var template in Config<UploadConfig>.Current.FormatIconsTemplates)
			{
				collection.Add(new FileFormatIcon{ Extension = template.Extension, IconPath = norteNia.BLL.Web.BaseApplication.ApplicationPath + template.IconPath });
			}
			return collection;
		}
		#endregion

		#region Fields

		/// <summary>
		/// Null until a caller assigns a product. OnLoad then shows an empty list.
		/// </summary>
		private Product product = null;

		#endregion
	}
}
