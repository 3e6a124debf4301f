/*
 * Edits a category and its optional image by extending the generic bean editor through overrides
 * and through event handlers wired in OnInit. A category tree is cached in session per control and
 * fed to the parent-category picker. The cached tree is discarded after every save, so the next
 * access rebuilds it. Before saving, SetExtendedValues drops the image when the file or title is
 * missing, then resizes a newly posted file into each configured size directory. The saving
 * handler records whether the entity and image were new, and the saved handler uses those flags to
 * log creation or update and optionally copies the image into the media library.
 */
using System;
using System.Web;
using System.Web.UI;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.Web.Objects.Controls;
using System.Collections.Generic;
using norteNia.Core.EventArguments;
using Core.DBO.Entity.Categories;
using norteNia.DAL.Model;
using Core.DBO.Static;
using Core.Web.Constants;
using Core.Web.Objects.Upload;
using norteNia.Core.IoC;
using norteNia.Core.Utilities;
using norteNia.BLL.Utilities.Images;
using System.IO;
using Core.DBO.Entity.Media;
using norteNia.Integration.SwfUpload.Model;
using Core.Web.Admin.Controls.Trees;
using log4net.Core;
using norteNia.DAL.Commands;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Categories;
using Core.BLL.Logging;
using norteNia.Controls.Collections;
using Core.Web.Objects;
using norteNia.Core.Commands;
using File = System.IO.File;

namespace Core.Web.Admin.Controls.Editor
{
	/// <summary>
	/// This class represents webcontrol for
	/// editing category properties
	/// </summary>
	public class CategoryEditor : Core.Web.Objects.Controls.BeanEditorControl<Category>
	{
		#region Constants
		
		/// <summary>
		/// Specifies session key to obtain clien specific category tree
		/// </summary>
		private const string treeModelSessionKey = "TreeModel";
		
		#endregion

		#region Member vars
		
		/// <summary>
		/// Specifies whether entity was new before saving.
		/// </summary>
		private bool isEntityNewBeforeSave;
		
		/// <summary>
		/// Specifies whether image was new before saving.
		/// </summary>
		private bool isImageNewBeforeSave;
		
		#endregion

		#region Controls

		protected norteNia.Controls.CollapsableBox Messages;
		
		protected Core.Web.Objects.Controls.FieldView NameFieldView;
		protected Core.Web.Objects.Controls.TextBox Name;

		protected Core.Web.Objects.Controls.FieldView ParentCategoryFieldView;
		protected Core.Web.Admin.Controls.Trees.CategoryParentList ParentCategory;
		
		protected Core.Web.Objects.Controls.FieldView UrlFieldView;
		protected Core.Web.Objects.Controls.TextBox UrlField;

		protected Core.Web.Objects.Controls.FieldView MetaTitleFieldView;
		protected Core.Web.Objects.Controls.TextBox MetaTitle;

		protected Core.Web.Objects.Controls.FieldView MetaKeywordsFieldView;
		protected Core.Web.Objects.Controls.TextBox MetaKeywords;

		protected Core.Web.Objects.Controls.FieldView MetaDescriptionFieldView;
		protected Core.Web.Objects.Controls.TextBox MetaDescription;

		protected Core.Web.Objects.Controls.FieldView EnabledFieldView;
		protected Core.Web.Objects.Controls.CheckBox Enabled;

		protected Core.Web.Objects.Controls.FieldView SubscriptionOnlyFieldView;
		protected Core.Web.Objects.Controls.CheckBox SubscriptionOnly;

		protected norteNia.Controls.CollapsableBox ImageBox;

		protected Core.Web.Objects.Controls.FieldView TitleFieldView;
		protected Core.Web.Objects.Controls.TextBox TitleField;

		protected Core.Web.Objects.Controls.FieldView FileFieldView;
		protected Core.Web.Admin.Controls.FileUpload.FileUpload ImageUploader;

		protected Core.Web.Objects.Controls.FieldView SaveToMediaLibraryFieldView;
		protected Core.Web.Objects.Controls.CheckBox SaveToMediaLibrary;

		protected Core.Web.Objects.Controls.FieldView MediaCategoryFieldView;
		protected Core.Web.Admin.Controls.Trees.MediaCategoryParentList MediaCategoryField;

		#endregion

		#region Properties
		
		/// <summary>
		/// Gets tree model for categories from session
		/// </summary>
		private Tree<Category> TreeModel
		{
			get
			{
				// The key joins ClientID with the constant, so editors with different client IDs
				// keep separate trees. A missing entry, on first access or after a save, triggers
				// a rebuild.
				if (this.Page.Session[this.ClientID + treeModelSessionKey] == null)
				{
					norteNia.DAL.Model.Tree<Category> tree = new norteNia.DAL.Model.Tree<Category>();
					// Categories are linked by ParentCategory.CategoryID to CategoryID, and
					// siblings are ordered by OrderNumber.
					tree.RelatedPropertyName = "ParentCategory.CategoryID";
					tree.PrimaryPropertyName = "CategoryID";
					tree.OrderPropertyName = "OrderNumber";
					tree.BuildTree(null);
					this.Page.Session[this.ClientID + treeModelSessionKey] = tree;
				}

				// The tree is read back from session instead of returning the local variable; the
				// as-cast yields null if the key holds another type.
				return this.Page.Session[this.ClientID + treeModelSessionKey] as Tree<Category>;
			}
		}
		
		#endregion

		#region Overrides

		/// <summary>
		/// Initialize control.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			this.InitializeParentCategory();
			// EntitySaving captures the new-state flags that EntitySaved reads later, so logging
			// reflects the state from before the save.
			this.DataBinding += this.DataBindHandler;
			this.EntitySaving += this.CategoryEditorEntitySaving;
			this.EntitySaved += this.EntitySavedHandler;
			this.InitializeMediaCategory();
			this.InitializeImageUploader();
			// Title and image are optional so a category can be saved without an image;
			// SetExtendedValues then removes the image.
			this.TitleField.Template.IsRequired = false;
			this.ImageUploader.Template.IsRequired = false;
			if (this.Entity != null && this.Entity.IsNew)
			{
				// A new category takes its parent from session; if that entry is missing or is not
				// a Category, the parent stays null.
				this.Entity.ParentCategory = Session[Config<SessionKeys>.Current.ParentCategory] as Category;
			}
			// A trailing colon is appended, so a configured text X is shown as X:; the media
			// category label is used unchanged.
			this.SaveToMediaLibrary.Template.DisplayName = string.Format("{0}:", Config<CategoryConfig>.Current.SaveToMediaLibrary);
			this.MediaCategoryField.Template.DisplayName = Config<CategoryConfig>.Current.MediaCategory;
		}
		
		/// <summary>
		/// Initializes parent category
		/// </summary>
		private void InitializeParentCategory()
		{
			this.ParentCategory.Factory = Factory<Category>.Current;
			this.ParentCategory.TextField = "Name";
			this.ParentCategory.OrderField = "Name";
			// The picker gets the session-cached tree, which is the same instance that
			// DataBindHandler assigns later in the session.
			this.ParentCategory.TreeModel = this.TreeModel;
		}
		
		/// <summary>
		/// Initializes media category
		/// </summary>
		private void InitializeMediaCategory()
		{
			this.MediaCategoryField.Factory = Factory<MediaCategory>.Current;
			this.MediaCategoryField.TextField = "Title";
			this.MediaCategoryField.ParentFKPropertyName = "Parent.MediaCategoryID";
		}
		
		/// <summary>
		/// Initializes image uploader
		/// </summary>
		private void InitializeImageUploader()
		{
			this.ImageUploader.SessionKey = typeof(CategoryImage).Name;
			// This is a virtual path; CopyImages maps the same concatenation to a physical
			// directory, so the two must stay in step.
			this.ImageUploader.UploadDirectory = Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.CategoryImagesDirectory;
			this.ImageUploader.Options.AllowedExtensions = Config<UploadConfig>.Current.ImageExtensions;
			this.ImageUploader.Options.FileTypesDescription = Config<UploadConfig>.Current.ImageDescription;
			this.ImageUploader.Options.MaxFileSize = Config<UploadConfig>.Current.CategoryImagesMaximumSize;
		}
		
		/// <summary>
		/// Category editor entity saving.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="norteNia.Core.EventArguments.EventArgs&lt;Category&gt;"/> instance containing the event data.</param>
		private void CategoryEditorEntitySaving(object sender, EventArgs<Category> e)
		{
			// Without an entity, both flags are reset so values from an earlier save are not
			// reused.
			if (this.Entity == null)
			{
				this.isEntityNewBeforeSave = false;
				this.isImageNewBeforeSave = false;
				return;
			}
			
			this.isEntityNewBeforeSave = this.Entity.IsNew;
			// With no image the flag is false; FinishCategoryImageSaving returns before logging in
			// that case anyway.
			if (this.Entity.Image == null)
			{
				this.isImageNewBeforeSave = false;
				return;
			}
			
			this.isImageNewBeforeSave = this.Entity.Image.IsNew;
		}
		
		/// <summary>
		/// Entity saved handler
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EntityActionEventArgs&lt;Category&gt;"/> instance containing the event data.</param>
		private void EntitySavedHandler(object sender, EntityActionEventArgs<Category> e)
		{
			// Clearing the entry makes the TreeModel getter rebuild on next access, so the saved
			// name or parent appears in the picker.
			this.Page.Session[this.ClientID + treeModelSessionKey] = null;
			if (this.Entity == null)
			{
				return;
			}
			
			// A category that was new when saving started logs Creation; an existing one logs
			// Update.
			ModificationTypes modificationType = this.isEntityNewBeforeSave ? ModificationTypes.Creation : ModificationTypes.Update;
			EntityLogger.Notify(this.Entity, modificationType);
			this.FinishCategoryImageSaving();
		}
		
		/// <summary>
		/// Data bind handler
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void DataBindHandler(object sender, EventArgs e)
		{
			if (this.Entity != null)
			{
				// An existing category passes its own primary key as ParentID; a new one passes 0.
				if (this.Entity != null && !this.Entity.IsNew)
				{
					this.ParentCategory.ParentID = this.Entity.PrimaryKeyValue.Value;
				}
				else
				{
					this.ParentCategory.ParentID = 0;
				}
				// The tree is reassigned on each bind because the session copy may have been
				// cleared and rebuilt since OnInit.
				this.ParentCategory.TreeModel = this.TreeModel;
				return;
			}
			
			this.ParentCategory.ParentID = 0;
		}
		
		/// <summary>
		/// Finishes category image saving { saving image to media library, logging }
		/// </summary>
		private void FinishCategoryImageSaving()
		{
			if (this.ImageUploader.PostedFile != null)
			{
				// Marking the posted file as not new makes SaveCategoryImages skip it on later
				// saves, so the same upload is not resized twice.
				this.ImageUploader.PostedFile.IsNew = false;
			}
			// The media library copy and the image log both need an image, which SetExtendedValues
			// may have set to null.
			if (this.Entity == null || this.Entity.Image == null)
			{
				return;
			}
			
			this.SaveImageToMediaLibrary();
			this.LogImageSaving();
		}
		
		/// <summary>
		/// Saves image to media library
		/// </summary>
		private void SaveImageToMediaLibrary()
		{
			if (!this.SaveToMediaLibrary.Checked)
			{
				return;
			}
			
			// The as-cast gives null when nothing suitable is selected; SaveImages then saves the
			// media file without linking it to a category.
			MediaCategory category = this.MediaCategoryField.PropertyValue as MediaCategory;
			CommandResultInfo saveResult = this.SaveImages(this.Entity.Image, category);
			if (!saveResult.IsSuccess)
			{
				// A failure is only logged, because the category itself has already been saved by
				// this point.
				norteNia.Core.Logging.Logger.Log(Level.Error, saveResult.Description);
			}
		}
		
		/// <summary>
		/// Copies image to media files directory and saves it as media file
		/// </summary>
		/// <param name="image">Image to save</param>
		/// <param name="category">Category to associate with file</param>
		/// <returns>Command result info</returns>
		private CommandResultInfo SaveImages(IImage image, MediaCategory category)
		{
			try
			{
				// Any copy exception is turned into a bare Error result and the exception itself
				// is discarded.
				this.CopyImages(image);
			}
			catch (Exception)
			{
				return new CommandResultInfo(CommandResults.Error);
			}
			
			// Title and file name are read from Entity.Image, which is the same object the caller
			// passes in as image.
			MediaFile mediaFile =
				new MediaFile
				{
					Title = this.Entity.Image.Title,
					FileName = this.Entity.Image.FileName
				};
			CommandResultInfo result = mediaFile.Save();
			if (!result.IsSuccess)
			{
				return result;
			}
			// Without a category, the result of the media file save is returned and no link record
			// is created.
			if (category == null)
			{
				return result;
			}
					
			MediaFileMediaCategory mediaFileTitle =
				new MediaFileMediaCategory
				{
					File = mediaFile,
					Category = category
				};
			// The link is saved only after the media file saved successfully, and its result
			// replaces the earlier one.
			result = mediaFileTitle.Save();
			return result;
		}
		
		/// <summary>
		/// Copies image to destination directory
		/// </summary>
		/// <param name="image">Saving image</param>
		private void CopyImages(IImage image)
		{
			// Paths are built by plain concatenation, so the configured directories must end with
			// a separator for the file name to land inside them.
			string imagesPath = this.Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.CategoryImagesDirectory);
			string mediaFilesPath = this.Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.MediaFilesDirectory);
			string sourcePath = imagesPath + image.FileName;
			string destinationPath = mediaFilesPath + image.FileName;
			// An existing media file with the same name is kept as is; File.Copy would throw if
			// the destination already existed.
			if (!File.Exists(destinationPath))
			{
				File.Copy(sourcePath, destinationPath);
			}

			ImageThumbnailGenerator thumbnailGenerator = new ImageThumbnailGenerator(Config<UploadConfig>.Current.SupportedImageFormats);

			// Thumbnail paths are derived separately for each directory. A missing source
			// thumbnail makes File.Copy throw, which SaveImages reports as Error.
			string sourceThumbnailsPath = thumbnailGenerator.GenerateThumbnailPath(
				sourcePath, imagesPath + Config<UploadConfig>.Current.ThumbnailsDirectory);
			string destinationThumbnailsPath = thumbnailGenerator.GenerateThumbnailPath(
				destinationPath, mediaFilesPath + Config<UploadConfig>.Current.ThumbnailsDirectory);
			if (!File.Exists(destinationThumbnailsPath))
			{
				File.Copy(sourceThumbnailsPath, destinationThumbnailsPath);
			}
		}
		
		/// <summary>
		/// Logs category image saving { addition, update }
		/// </summary>
		private void LogImageSaving()
		{
			// A newly added image logs FileUpload; a replaced or existing one logs Update.
			ModificationTypes modificationType = this.isImageNewBeforeSave ?
				ModificationTypes.FileUpload :
				ModificationTypes.Update;
			EntityLogger.Notify(this.Entity.Image, modificationType);
		}

		/// <summary>
		/// Sets extended values of the entity
		/// </summary>
		protected override void SetExtendedValues()
		{
			// Keeping the image requires both a posted file and a non-empty title; otherwise it is
			// detached before saving.
			if (this.ImageUploader.PostedFile == null || string.IsNullOrEmpty(this.TitleField.Text))
			{
				this.Entity.Image = null;
			}
			// Resizing runs afterwards and checks the posted file on its own, apart from whether
			// the image was kept.
			this.SaveCategoryImages();
		}

		/// <summary>
		/// Saves category images to directories with 
		/// different size
		/// </summary>
		private void SaveCategoryImages()
		{
			// Only a freshly posted file is resized, because FinishCategoryImageSaving clears
			// IsNew after a save.
			if (this.ImageUploader.PostedFile == null || !this.ImageUploader.PostedFile.IsNew)
			{
				return;
			}
			
			// Only the file name is kept, so an upload at .../tmp/photo.jpg is written as
			// photo.jpg into each descriptor's folder.
			string fileName = System.IO.Path.GetFileName(this.ImageUploader.PostedFile.Path);

			// Obtain image type descriptor collection
			IList<ImageTypeDescriptor> imageTypeDescriptors = CategoryImageDescriptor.Instance.ImageTypes;
			foreach (var descriptor in imageTypeDescriptors)
			{
				// Check if directory exists
				var destinationFolder = this.Server.MapPath(descriptor.VirtualDirectory);
				// Each size folder is created on demand, so a new descriptor needs no manual
				// setup.
				if (!System.IO.Directory.Exists(destinationFolder))
				{
					System.IO.Directory.CreateDirectory(destinationFolder);
				}

				// Save image
				try
				{
					// A failure for one size is logged and the loop continues, so the remaining
					// sizes are still produced.
					IoC.Resolve<IImageUtility>().ResizeImage(
						this.ImageUploader.PostedFile.Path,
						destinationFolder + fileName,
						descriptor.MaximumWidth,
						descriptor.MaximumHeight);
				}
				catch (Exception ex)
				{
					norteNia.Core.Logging.Logger.LogException(ex);
				}
			}
		}
		
		/// <summary>
		/// Raises the PreRender event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// The initialize script gets the client IDs of this editor, the save-to-library
			// checkbox and the media category picker.
			this.ClientScriptManager.RegisterStartUpScript(
				Config<JSConstants>.Current.AddProductImageInitializeScriptName,
				string.Format(
					Config<JSConstants>.Current.AddProductImageInitializeScript,
					this.ClientID,
					this.SaveToMediaLibrary.ClientID,
					this.MediaCategoryField.ClientID));

			// URL auto-completion from the name field is registered only for new categories and is
			// not set up for existing ones.
			if (this.Entity != null && this.Entity.IsNew)
			{
				this.ClientScriptManager.RegisterStartUpScript(
					Config<JSConstants>.Current.UrlAutoCompleteScript,
					string.Format(
						Config<JSConstants>.Current.UrlAutoCompleteScriptTemplate,
						Core.Web.Objects.Utility.JSHelpers.JSHelper.IdSelector(this.Name.ClientID),
						Core.Web.Objects.Utility.JSHelpers.JSHelper.IdSelector(this.UrlField.ClientID)));
			}
		}
		#endregion
	}
}
