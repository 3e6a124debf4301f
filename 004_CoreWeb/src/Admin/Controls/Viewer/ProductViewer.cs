/*
 * Shows one product read-only in the admin area, grouping its fields into sections for pricing,
 * descriptions, categories and attributes, stock, supplier data, meta data, images and files. On
 * load it hands the product to the images and files lists and sets the category and attribute
 * captions from the product configuration. Three properties expose conditions to the view: whether
 * the featured and out-of-stock site options are on, and whether more than one product type is
 * enabled for users.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;
using norteNia.BLL.Web;


using norteNia.Core.Config.Constants;

using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.Controls.Binding.Products;
using Core.Web.Objects;
using Core.Web.Objects.Controls;
using Core.Web.Controls;

using Core.DBO;
using Core.DBO.Config.Products;
using Core.DBO.Static;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using norteNia.Controls;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    public class ProductViewer : BeanViewerControl<Product>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView TitleFieldView;
        protected Label TitleLabel;
        protected FieldView ProductModelTypeFieldView;
        protected Label ProductModelTypeLabel;
        protected FieldView ReferenceFieldView;
        protected Label ReferenceLabel;
        protected FieldView PriceFieldView;
        protected Label PriceLabel;
        protected BooleanLabel IncludeVATLabel;
        protected FieldView SummaryFieldView;
        protected Label SummaryLabel;
        protected FieldView DescriptionFieldView;
        protected WysiwygLabel DescriptionLabel;
        protected FieldView AverageRatingFieldView;
        protected Label AverageRatingLabel;
        protected StaticLabel ProductCategoriesLabel;
        protected ProductCategoriesViewer ProductCategories;
        protected StaticLabel ProductAttributesLabel;
        protected ProductAttributesViewer ProductAttributes;
        protected HtmlGenericControl QuantityRegion;
        protected CollapsableBox QuantityCollapsableBox;
        protected FieldView QuantityFieldView;
        protected Label QuantityLabel;
        protected BooleanLabel ConstantStockLevelLabel;
        protected BooleanLabel OutOfStockLabel;
        protected FieldView StockPeriodFieldView;
        protected Label StockPeriodLabel;
        protected CollapsableBox CollapsableBox1;
        protected FieldView ManufacturerFieldView;
        protected Label ManufacturerLabel;
        protected FieldView SupplierFieldView;
        protected Label SupplierLabel;
        protected BooleanLabel FeaturedLabel;
        protected BooleanLabel SubscriptionOnlyLabel;
        protected CollapsableBox MetaDataCollapsableBox;
        protected FieldView MetaTitleFieldView;
        protected Label MetaTitleLabel;
        protected FieldView MetaKeywordsFieldView;
        protected Label MetaKeywordsLabel;
        protected FieldView MetaDescriptionFieldView;
        protected Label MetaDescriptionLabel;
        protected FieldView BoughtCountFieldView;
        protected Label BoughtCountLabel;
        protected CollapsableBox ImagesCollapsableBox;
        protected ProductImagesList ProductImagesListControl;
        protected CollapsableBox FilesCollapsableBox;
        protected ProductFilesList ProductFilesListControl;

        /// <summary>
        /// Each read calls CheckOption again, and nothing in this class caches the answer. The same
        /// two properties also exist on the kit viewer.
        /// </summary>
        protected static bool IsFeaturedEnabled
        {
            get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.FeaturedProductEnabled); }
        }

        protected static bool IsOutOfStockEnabled
        {
            get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.OutOfStockEnabled); }
        }

        /// <summary>
        /// True only when at least two types are enabled: a count of 0 or 1 gives false, and 2
        /// gives true. Unlike the two static properties, this is an instance property, and it
        /// queries the service on every read.
        /// </summary>
        protected bool ProductTypeChoiceAvailable
        {
            get { return ProductTypeService.Instance.GetUserEnabledTypesCount() > 1; }
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // Both lists receive the same product object. Entity is read after base.OnLoad and
            // must be non-null, because the following lines dereference it too.
            this.ProductImagesListControl.Product = this.Entity;
            this.ProductFilesListControl.Product = this.Entity;
            // Both captions are read from the current ProductConfig on every load, so they follow
            // the configuration without a code change.
            ProductCategoriesLabel.Text = Config<ProductConfig>.Current.Categories;
            ProductAttributesLabel.Text = Config<ProductConfig>.Current.Attributes;
        }
    }
}
