namespace Core.Web.Admin.Controls.Editor
{
    public partial class ProductEditor
    {
        protected global::Core.Web.Admin.PageElements.ActionResultView SessionActionResult;
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Title;
        protected global::Core.Web.Objects.Controls.FieldView ProductTypeFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList ProductTypeField;
        protected global::Core.Web.Objects.Controls.FieldView ReferenceFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Reference;
        protected global::Core.Web.Objects.Controls.FieldView PriceFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Price;
        protected global::Core.Web.Objects.Controls.FieldView IncludeVATFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox IncludeVAT;
        protected global::Core.Web.Objects.Controls.FieldView SummaryFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Summary;
        protected global::Core.Web.Objects.Controls.FieldView DescriptionFieldView;
        protected global::Core.Web.Objects.Controls.TextArea Description;
        protected global::Core.Web.Objects.Controls.FieldView FieldView1;
        protected global::Core.Web.Objects.Controls.TextBox AverageRating;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl QuantityRegion;
        protected global::norteNia.Controls.CollapsableBox QuantityCollapsableBox;
        protected global::Core.Web.Objects.Controls.FieldView QuantityFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Quantity;
        protected global::Core.Web.Objects.Controls.FieldView ConstantStockLevelFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox ConstantStockLevel;
        protected global::Core.Web.Objects.Controls.FieldView OutOfStockFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox OutOfStock;
        protected global::Core.Web.Objects.Controls.FieldView StockPeriodFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList StockPeriod;
        protected global::norteNia.Controls.CollapsableBox CollapsableBox1;
        protected global::Core.Web.Objects.Controls.FieldView ManufacturerFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList Manufacturer;
        protected global::Core.Web.Objects.Controls.FieldView SupplierFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList Supplier;
        protected global::Core.Web.Objects.Controls.FieldView SpecialOfferFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox SpecialOffer;
        protected global::Core.Web.Objects.Controls.FieldView FeaturedFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox Featured;
        protected global::Core.Web.Objects.Controls.FieldView SubscriptionOnlyFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox SubscriptionOnly;
        protected global::norteNia.Controls.CollapsableBox MetaDataCollapsableBox;
        protected global::Core.Web.Objects.Controls.FieldView UrlFieldView;
        protected global::Core.Web.Objects.Controls.TextBox UrlField;
        protected global::Core.Web.Objects.Controls.FieldView MetaTitleFieldView;
        protected global::Core.Web.Objects.Controls.TextBox MetaTitle;
        protected global::Core.Web.Objects.Controls.FieldView MetaKeywordsFieldView;
        protected global::Core.Web.Objects.Controls.TextBox MetaKeywords;
        protected global::Core.Web.Objects.Controls.FieldView MetaDescriptionFieldView;
        protected global::Core.Web.Objects.Controls.TextBox MetaDescription;
    }
}
