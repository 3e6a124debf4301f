namespace Core.Web.Admin.Controls.Editor
{
    public partial class DiscountCodeEditor
    {
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView CodeFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Code;
        protected global::Core.Web.Objects.Controls.FieldView AmountFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Amount;
        protected global::Core.Web.Objects.Controls.FieldView SingleFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox Single;
        protected global::Core.Web.Objects.Controls.FieldView DiscountTypeFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList DiscountType;
        protected global::Core.Web.Objects.Controls.FieldView ExpiryDateFieldView;
        protected global::Core.Web.Objects.Controls.DateTextBox ExpiryDate;
        protected global::System.Web.UI.WebControls.CustomValidator AmountValidator;
    }
}
