/*
 * Edits a gift voucher and, when it is new, turns its underlying product into a gift voucher
 * product and gives it an image. SetExtendedValues sets the new product's type, quantity and stock
 * mode and raises newVoucherSaved. The EntitySaved handler subscribed in OnInit checks that flag
 * and calls AddImage. AddImage saves a main ProductImage record and writes resized copies of a
 * configured source image into every image type directory. For a new voucher, OnPreRender also
 * registers a script that links the URL box to the title box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Static;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.Core.IoC;
using norteNia.Core.EventArguments;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Commands;
using Core.DBO.Entity.Products;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Utilities;
using Core.Web.Constants;
using norteNia.BLL.Utilities.Images;
using norteNia.Core.Helper;
using Core.Web.Objects.Upload;
using norteNia.Core.Logging;
using Core.Web.Objects.Utility.JSHelpers;
using Core.DBO.Entity;
using System.IO;

namespace Core.Web.Admin.Controls.Editor
{
    public class GiftVoucherEditor : BeanEditorControl<GiftVoucher>
    {
        /// <summary>
        /// Carries the new-voucher decision from SetExtendedValues to the saved handler, so the
        /// image is added only when the values just applied were for a new voucher.
        /// </summary>
        private bool newVoucherSaved;

        protected norteNia.Controls.CollapsableBox Messages;
        protected Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected Core.Web.Objects.Controls.TextBox Title;
        protected Core.Web.Objects.Controls.FieldView ReferenceFieldView;
        protected Core.Web.Objects.Controls.TextBox Reference;
        protected Core.Web.Objects.Controls.FieldView PriceFieldView;
        protected Core.Web.Objects.Controls.TextBox Price;
        protected Core.Web.Objects.Controls.FieldView IncludeVATFieldView;
        protected Core.Web.Objects.Controls.CheckBox IncludeVAT;
        protected Core.Web.Objects.Controls.FieldView SummaryFieldView;
        protected Core.Web.Objects.Controls.TextBox Summary;
        protected Core.Web.Objects.Controls.FieldView DescriptionFieldView;
        protected Core.Web.Objects.Controls.TextArea Description;
        protected Core.Web.Objects.Controls.FieldView EnabledFieldView;
        protected Core.Web.Objects.Controls.CheckBox EnabledField;
        protected Core.Web.Objects.Controls.FieldView SpecialOfferFieldView;
        protected Core.Web.Objects.Controls.CheckBox SpecialOffer;
        protected Core.Web.Objects.Controls.FieldView FeaturedFieldView;
        protected Core.Web.Objects.Controls.CheckBox Featured;
        protected norteNia.Controls.CollapsableBox MetaDataCollapsableBox;
        protected Core.Web.Objects.Controls.FieldView UrlFieldView;
        protected Core.Web.Objects.Controls.TextBox UrlField;
        protected Core.Web.Objects.Controls.FieldView MetaTitleFieldView;
        protected Core.Web.Objects.Controls.TextBox MetaTitle;
        protected Core.Web.Objects.Controls.FieldView MetaKeywordsFieldView;
        protected Core.Web.Objects.Controls.TextBox MetaKeywords;
        protected Core.Web.Objects.Controls.FieldView MetaDescriptionFieldView;
        protected Core.Web.Objects.Controls.TextBox MetaDescription;

        #region Protected Properties

        /// <summary>
        /// Reads the FeaturedProductEnabled site option on every access. It is static, so it
        /// depends only on site settings and not on the edited voucher.
        /// </summary>
        protected static bool IsFeaturedEnabled
        {
            get
            {
                return SiteOptionsCollection.Instance.CheckOption(Core.DBO.Static.SiteOptions.FeaturedProductEnabled);
            }
        }

        protected static bool IsOutOfStockEnabled
        {
            get
            {
                return SiteOptionsCollection.Instance.CheckOption(Core.DBO.Static.SiteOptions.OutOfStockEnabled);
            }
        }

        #endregion

        #region BeanEditorControl overrides

        protected override void SetExtendedValues()
        {
            base.SetExtendedValues();

            // Runs after the base SetExtendedValues. Existing vouchers keep their product
            // settings; only a new voucher's product gets the fixed gift voucher setup.
            if (Entity != null && Entity.IsNew)
            {
                // The product type is looked up by the GiftVoucher enum value cast to an integer
                // index into the product type collection.
                Entity.Product.ProductType = ProductTypeCollection.Instance[(int)ProductTypes.GiftVoucher];
                Entity.Product.Quantity = 1;
                Entity.Product.ConstantStockLevel = true;
                newVoucherSaved = true;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Hands the editor's script manager to the Description text area, so that control
            // registers its scripts through the same manager as the editor.
            Description.ClientScriptManager = ClientScriptManager;
            // The handler adds the image only when newVoucherSaved was raised.
            base.EntitySaved += GiftVoucherEditorEntitySaved;
        }
        
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            if (Entity != null && Entity.IsNew)
            {
                // Fills the configured template with the ID selectors of the title box and the URL
                // box, in that order. Existing vouchers do not get this script.
                string urlAutoCompleteScript = string.Format(Config<JSConstants>.Current.UrlAutoCompleteScriptTemplate,
                                    JSHelper.IdSelector(Title.ClientID),
                                    JSHelper.IdSelector(UrlField.ClientID));

                ClientScriptManager.RegisterStartUpScript(Config<JSConstants>.Current.UrlAutoCompleteScript, urlAutoCompleteScript);
            }
        }
        #endregion

        private void GiftVoucherEditorEntitySaved(object sender, EntityActionEventArgs<GiftVoucher> e)
        {
            if (newVoucherSaved)
            {
                // Uses the product of the saved item carried by the event, so the image record
                // points at the stored product.
                AddImage(e.Item.Product);
            }
        }

        private void AddImage(Product product)
        {
            // The image record is saved before any file is written, so it exists even if every
            // resize below fails.
            new ProductImage()
            {
                Product = product,
                IsMain = true,
                Title = Config<Core.Web.Constants.Constants>.Current.GiftVoucher,
                FileName = Config<Core.Web.Constants.Images>.Current.GiftVoucherFileName
            }.Save();

            string physicalCurrentDirectory;

            IImageUtility imageUtility;

            var urlHelper = new UrlHelper();

            string fileName = Config<Core.Web.Constants.Images>.Current.GiftVoucherFileName;

            // Source image for all sizes: the configured virtual path turned into a server file
            // path.
            string originalFilePath = urlHelper.ToServerPath(Config<Core.Web.Constants.Images>.Current.GiftVoucherImagePath);

            foreach (ImageTypeDescriptor imageTypeDescriptor in ProductImageDescriptor.Instance.ImageTypes)
            {
                // Each image type has its own virtual directory and maximum size. The directory is
                // created on demand before writing.
                physicalCurrentDirectory = Server.MapPath(imageTypeDescriptor.VirtualDirectory);
                if (!Directory.Exists(physicalCurrentDirectory))
                {
                    Directory.CreateDirectory(physicalCurrentDirectory);
                }
                try
                {
                    // The mapped directory is joined directly to the file name, with no separator
                    // added. An existing file is left as it is, so vouchers share one set of
                    // resized images under the configured file name.
                    string destinationPath = physicalCurrentDirectory + fileName;
                    if (!File.Exists(destinationPath))
                    {
                        imageUtility = IoC.Resolve<IImageUtility>();
                        imageUtility.ResizeImage(
                            originalFilePath,
                            destinationPath,
                            imageTypeDescriptor.MaximumWidth,
                            imageTypeDescriptor.MaximumHeight);
                    }
                }
                catch (Exception ex)
                {
                    // A failing size is logged, and the loop goes on with the next image type.
                    Logger.LogException(ex);
                }
            }
        }

    }
}
