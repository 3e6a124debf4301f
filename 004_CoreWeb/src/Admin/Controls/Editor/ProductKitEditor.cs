/*
 * Edits a product kit on top of the shared bean editor. For a new kit, SetExtendedValues gives the
 * underlying product the Kit type, a quantity of 1 and a constant stock level; existing kits keep
 * theirs. OnInit passes the editor's script manager to the description area. OnPreRender registers
 * the URL auto-complete script, tied to the title and URL boxes, only while the kit is new.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Core.DBO.Entity.ProductKits;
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

namespace Core.Web.Admin.Controls.Editor
{
    public class ProductKitEditor : BeanEditorControl<ProductKit>
    {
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
        protected Core.Web.Objects.Controls.FieldView FieldView1;
        protected Core.Web.Objects.Controls.CheckBox SpecialOffer;
        protected Core.Web.Objects.Controls.FieldView FieldView2;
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
        /// Reads the FeaturedProductEnabled site option on every access, independent of the edited
        /// kit.
        /// </summary>
        protected static bool IsFeaturedEnabled
        {
            get
            {
                return SiteOptionsCollection.Instance.CheckOption(Core.DBO.Static.SiteOptions.FeaturedProductEnabled);
            }
        }

        /// <summary>
        /// Reads the OutOfStockEnabled site option on every access.
        /// </summary>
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

            // Runs after the base SetExtendedValues. The product settings below apply only to a
            // new kit, so saving an existing kit leaves its type and stock as they are.
            if (Entity != null && Entity.IsNew)
            {
                // The Kit type is looked up by the Kit enum value cast to an integer index into
                // the product type collection.
                Entity.Product.ProductType = ProductTypeCollection.Instance[(int)ProductTypes.Kit];
                Entity.Product.Quantity = 1;
                Entity.Product.ConstantStockLevel = true;
            }
        }
        
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Lets the description area register its scripts through the editor's own script
            // manager.
            Description.ClientScriptManager = ClientScriptManager;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Only for a new kit. The template receives the title box selector first and the URL
            // box selector second.
            if (Entity != null && Entity.IsNew)
            {
                string urlAutoCompleteScript = string.Format(Config<JSConstants>.Current.UrlAutoCompleteScriptTemplate,
                                    JSHelper.IdSelector(Title.ClientID),
                                    JSHelper.IdSelector(UrlField.ClientID));

                // Registered under the configured key, the same key the gift voucher editor uses.
                ClientScriptManager.RegisterStartUpScript(Config<JSConstants>.Current.UrlAutoCompleteScript, urlAutoCompleteScript);
            }
        } 
        #endregion

    }
}
