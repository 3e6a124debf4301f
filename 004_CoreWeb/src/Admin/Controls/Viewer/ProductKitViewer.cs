/*
 * Shows a product kit read-only in the admin area: pricing, descriptions, categories, meta data,
 * its default items in a nested list, and the images of the kit's underlying product. On load it
 * points the images list at Entity.Product and sets the categories caption from the kit
 * configuration. Two static properties report the featured and out-of-stock site options.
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

using Core.DBO;
using Core.DBO.Config.Products;
using Core.DBO.Config.ProductKits;
using Core.DBO.Static;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Service.Products;
using norteNia.Controls;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    public class ProductKitViewer : BeanViewerControl<ProductKit>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView TitleFieldView;
        protected Label TitleLabel;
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
        protected BooleanLabel FeaturedLabel;
        protected BooleanLabel BooleanLabel1;
        protected CollapsableBox CollapsableBox2;
        /// <summary>
        /// Like the order lines list, this nested list finds the kit in entity storage itself
        /// instead of taking this viewer's entity.
        /// </summary>
        protected ProductKitItemsViewer ItemsViewer;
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
        protected Core.Web.Controls.ProductImagesList ProductImagesListControl;

        /// <summary>
        /// Each read calls CheckOption again, and nothing in this class caches the answer.
        /// </summary>
        protected static bool IsFeaturedEnabled
        {
            get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.FeaturedProductEnabled); }
        }

        protected static bool IsOutOfStockEnabled
        {
            get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.OutOfStockEnabled); }
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // The images list is given the kit's product, not the kit, so it shows that product's
            // images. Entity itself must be non-null here.
            this.ProductImagesListControl.Product = this.Entity.Product;
            // The caption comes from ProductKitConfig.RelatedCategories, whereas the product
            // viewer uses ProductConfig.Categories.
            ProductCategoriesLabel.Text = Config<ProductKitConfig>.Current.RelatedCategories;
        }
    }
}
