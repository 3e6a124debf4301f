namespace Core.Web.Admin.Controls.Editor
{
    public partial class DeliveryChargeEditor
    {
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView DeliveryMethodFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList DeliveryMethod;
        protected global::Core.Web.Objects.Controls.FieldView IntervalStartPriceFieldView;
        protected global::Core.Web.Objects.Controls.TextBox IntervalStartPrice;
        protected global::Core.Web.Objects.Controls.FieldView IntervalEndPriceFieldView;
        protected global::Core.Web.Objects.Controls.TextBox IntervalEndPrice;
        protected global::Core.Web.Objects.Controls.FieldView PriceFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Price;
        protected global::System.Web.UI.WebControls.CustomValidator IntervalRequiredValidator;
        protected global::System.Web.UI.WebControls.CustomValidator IntervalCrossValidator;
        protected global::System.Web.UI.WebControls.CustomValidator IntervalExceedingValidator;
    }
}
