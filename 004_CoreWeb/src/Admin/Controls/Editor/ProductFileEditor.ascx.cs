 /*
  * Admin editor for a downloadable file attached to a product: OnInit sets up the upload control,
  * and SetExtendedValues links the file to the product currently being edited.
  */
 using System;
 using System.Web.UI;
 using System.Web.UI.WebControls;

 using Core.DBO.Entity.Products;
 using norteNia.Core.Config.Constants;
 using norteNia.Core.EventArguments;
 using norteNia.DAL.Commands;
 using Core.Web.Constants;
 using Core.Web.Objects.Controls;

 namespace Core.Web.Admin.Controls.Editor
 {
     public partial class ProductFileEditor : BeanEditorControl<ProductFile>
     {
         protected override void OnInit(EventArgs e)
         {
             base.OnInit(e);

             // The type name serves as the session key, so uploads of product files are held apart
             // from those of other editors.
             File.SessionKey = typeof(ProductFile).Name;

             File.UploadDirectory = Constants.UrlConstants.Current.BaseVirtualUrl + norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current.ProductFilesDirectory;
             File.Options.MaxFileSize = norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current.ProductFilesMaximumSize;
         }

         protected override void SetExtendedValues()
         {
             // The owning product is taken from the shared entity storage, so this editor relies
             // on a product being loaded there before the file is saved.
             Entity.ProductID = Global.EntityStorage.GetBean<Product>().CurrentItem.ProductID;
         }
     }
 }
