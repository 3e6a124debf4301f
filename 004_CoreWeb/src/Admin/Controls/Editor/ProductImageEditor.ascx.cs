 /*
  * Admin editor for a product image that, on save, resizes a newly uploaded file into each
  * configured image size, links the image to the product being edited, and can copy the image into
  * the media library. OnInit sets up the media category tree and the uploader and hooks the Saving
  * and Saved events. SetExtendedValues does the resizing before the entity is stored. The Saving
  * handler records whether the image was new, and the Saved handler optionally writes the media
  * library entries and then logs a creation or an update.
  */
 using System;
 using System.IO;
 using System.Web.UI;

 using Core.DBO.Entity.Media;
 using Core.DBO.Entity.Products;
 using norteNia.Core.Config.Constants;
 using Core.Web.Admin.Controls.Trees;
 using Core.Web.Constants;
 using Core.BLL.Logging;
 using Core.DBO.Static;
 using Core.Web.Objects.Controls;
 using norteNia.Core.Commands;
 using norteNia.Core.Logging;
 using norteNia.Core.Utilities;
 using norteNia.Core.IoC;
 using norteNia.Core.EventArguments;
 using norteNia.Controls.Inputs;
 using norteNia.BLL.Utilities.Images;
 using Core.Web.Objects.Upload;

 namespace Core.Web.Admin.Controls.Editor
 {
     public partial class ProductImageEditor : BeanEditorControl<ProductImage>
     {
         #region members

         /// <summary>
         /// Written in the Saving handler and read in the Saved handler to choose between Creation
         /// and Update.
         /// </summary>
         private bool isEntityNewBeforeSave;

         #endregion

         protected override void OnInit(EventArgs e)
         {
             base.OnInit(e);

             CategoryField.Factory = norteNia.DAL.BusinessObjects.Factory<MediaCategory>.Current;
             CategoryField.TextField = "Title";
             // Tells the tree control which property holds a category's parent, so the list can be
             // shown as a hierarchy.
             CategoryField.ParentFKPropertyName = "Parent.MediaCategoryID";

             // A visible editor without an entity gets a fresh ProductImage, so the form can be
             // used to add an image.
             if ((Visible) && (Entity == null))
             {
                 Entity = new ProductImage();
             }

             EntitySaved += ProductImageEditorEntitySaveComplete;
             EntitySaving += ProductImageEditorEntitySaving;

             ImageUploader.SessionKey = typeof(ProductImage).Name;

             ImageUploader.UploadDirectory = norteNia.Core.Config.Constants.Config<Core.Web.Constants.UrlConstants>.Current.BaseVirtualUrl + norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current.ProductImagesDirectory;
             ImageUploader.Options.AllowedExtensions = norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current.ImageExtensions;
             ImageUploader.Options.FileTypesDescription = norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current.ImageDescription;
             ImageUploader.Options.MaxFileSize = norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current.ProductImagesMaximumSize;

             SaveToMediaLibrary.Template.DisplayName = Core.DBO.Config.Products.ProductImageConfig.Current.SaveToMediaLibrary;
             CategoryField.Template.DisplayName = Core.DBO.Config.Products.ProductImageConfig.Current.MediaCategory;
         }

         protected override void OnPreRender(EventArgs e)
         {
             base.OnPreRender(e);

             // The page must already have a ScriptManager, since its script list is used directly.
             ScriptManager.GetCurrent(Page).Scripts.Add(new ScriptReference(norteNia.BLL.Web.BaseApplication.ApplicationPath + "admin/Files/js/Core.Web.Admin.AddProductImage.js"));
             ClientScriptManager.RegisterStartUpScript(Constants.JSConstants.Current.AddProductImageInitializeScriptName,
                 string.Format(Constants.JSConstants.Current.AddProductImageInitializeScript, ClientID, SaveToMediaLibrary.ClientID, CategoryField.ClientID));
         }

         /// <summary>
         /// Captures IsNew before the base class saves the entity; a null entity counts as not new.
         /// </summary>
         private void ProductImageEditorEntitySaving(object sender, EventArgs<ProductImage> e)
         {
             if (Entity == null)
             {
                 isEntityNewBeforeSave = false;
             }
             else
             {
                 isEntityNewBeforeSave = Entity.IsNew;
             }
         }

         private void ProductImageEditorEntitySaveComplete(object sender, EventArgs<ProductImage> e)
         {
             // Prevent MediaLibrary editor from saving the file 
             if (ImageUploader.PostedFile != null)
             {
                 ImageUploader.PostedFile.IsNew = false;
             }

             // The file flag above is reset even when there is no entity; media library copying
             // and logging need one.
             if (Entity == null)
             {
                 return;
             }

             if (SaveToMediaLibrary.Checked)
             {
                 SaveImageToMediaLibrary();
             }

             ModificationTypes modType = isEntityNewBeforeSave
                 ? ModificationTypes.Creation
                 : ModificationTypes.Update;

             EntityLogger.Notify(Entity, modType);
         }

         protected override void SetExtendedValues()
         {
             #region copy images to other sizes

             // Resizing runs only for a file uploaded in this request, so saving an existing image
             // again leaves the generated sizes untouched.
             if (ImageUploader.PostedFile != null && ImageUploader.PostedFile.IsNew)
             {
                 string fileName = Path.GetFileName(ImageUploader.PostedFile.Path);

                 string outputDir;

                 // One resized copy is written per configured image type, each in its own
                 // directory and under the uploaded file name.
                 foreach (ImageTypeDescriptor imageTypeDescriptor in ProductImageDescriptor.Instance.ImageTypes)
                 {
                     outputDir = Server.MapPath(imageTypeDescriptor.VirtualDirectory);

                     if (!Directory.Exists(outputDir))
                     {
                         Directory.CreateDirectory(outputDir);
                     }

                     try
                     {
                         IoC.Resolve<IImageUtility>().ResizeImage(ImageUploader.PostedFile.Path, outputDir + fileName,
                             imageTypeDescriptor.MaximumWidth, imageTypeDescriptor.MaximumHeight);
                     }
                     catch (Exception ex)
                     {
                         // A failed resize is logged and the loop moves on, so one bad size does
                         // not block the others or the save.
                         Logger.LogException(ex);
                     }
                 }
             }


             #endregion copy to images other sizes

             // The image is attached to the product currently held in the shared entity storage.
             Entity.Product = Global.EntityStorage.GetBean<Product>().CurrentItem;
         }

         private void SaveImageToMediaLibrary()
         {
             MediaCategory mediaCategory = CategoryField.PropertyValue as MediaCategory;
             // A failure here is logged but does not undo the product image save that has already
             // completed.
             CommandResultInfo cri = SaveImages(Entity, mediaCategory);

             if (!cri.IsSuccess)
             {
                 Logger.Log(log4net.Core.Level.Error, cri.Description);
             }
         }

         /// <summary>
         /// Steps run in order: copy the files, save a MediaFile record, then link it to the
         /// category. Any copy exception becomes an Error result, a failed record save is returned
         /// as is, and with no category selected the file is stored unlinked.
         /// </summary>
         private CommandResultInfo SaveImages(IImage image, MediaCategory category)
         {
             try
             {
                 CopyImages(image);
             }
             catch (Exception)
             {
                 return new CommandResultInfo(CommandResults.Error);
             }

             MediaFile mediaFile = new MediaFile()
                                   {
                                       Title = Entity.Title,
                                       FileName = Entity.FileName
                                   };

             CommandResultInfo result = mediaFile.Save();

             if (!result.IsSuccess)
             {
                 return result;
             }

             if (category == null)
             {
                 return result;
             }

             MediaFileMediaCategory mediaFileImageItemItemImageCategory = new MediaFileMediaCategory()
                                                                          {
                                                                              File = mediaFile,
                                                                              Category = category
                                                                          };

             result = mediaFileImageItemItemImageCategory.Save();

             return result;
         }

         private void CopyImages(IImage image)
         {
             string relativeAppPath = Server.MapPath(norteNia.Core.Config.Constants.Config<Core.Web.Constants.UrlConstants>.Current.BaseVirtualUrl + norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current.ProductImagesDirectory);
             string mediaFilesDirectory = Server.MapPath(norteNia.Core.Config.Constants.Config<Core.Web.Constants.UrlConstants>.Current.BaseVirtualUrl + norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current.MediaFilesDirectory);

             string sourceOriginalImageFile = relativeAppPath + image.FileName;
             string targetOriginalImageFile = mediaFilesDirectory + image.FileName;

             // An existing file of the same name in the media directory is kept and not
             // overwritten.
             if (!File.Exists(targetOriginalImageFile))
             {
                 File.Copy(sourceOriginalImageFile, targetOriginalImageFile);
             }

             var imageThumbnailGenerator = new norteNia.Integration.SwfUpload.Model.ImageThumbnailGenerator(norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current.SupportedImageFormats);
             // Thumbnail paths for both directories are built by the same generator, so the source
             // thumbnail maps to the matching name in the media thumbnails directory.
             string sourceThumbFile = imageThumbnailGenerator.GenerateThumbnailPath(sourceOriginalImageFile, relativeAppPath + norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current.ThumbnailsDirectory);
             string targetThumbFile = imageThumbnailGenerator.GenerateThumbnailPath(targetOriginalImageFile, mediaFilesDirectory + norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current.ThumbnailsDirectory);

             if (!File.Exists(targetThumbFile))
             {
                 File.Copy(sourceThumbFile, targetThumbFile);
             }
         }
     }
 }
