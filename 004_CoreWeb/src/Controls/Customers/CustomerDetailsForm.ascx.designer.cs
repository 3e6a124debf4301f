namespace Core.Web.Controls.Customers
{
    public partial class CustomerDetailsForm
    {
        protected global::Core.Web.Controls.Common.PopupValidationSummary PopupSummary;
        protected global::Core.Web.Controls.Common.CollapsableBlock PersonalDetailsBlock;
        protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList TitleField;
        protected global::Core.Web.Objects.Controls.FieldView FirstNameFieldView;
        protected global::Core.Web.Objects.Controls.TextBox FirstNameField;
        protected global::Core.Web.Objects.Controls.FieldView LastNameFieldView;
        protected global::Core.Web.Objects.Controls.TextBox LastNameField;
        protected global::Core.Web.Objects.Controls.FieldView PhoneFieldView;
        protected global::Core.Web.Objects.Controls.TextBox PhoneField;
        protected global::Core.Web.Objects.Controls.FieldView MobileFieldView;
        protected global::Core.Web.Objects.Controls.TextBox MobileField;
        protected global::Core.Web.Objects.Controls.FieldView FaxFieldView;
        protected global::Core.Web.Objects.Controls.TextBox FaxField;
        protected global::Core.Web.Objects.Controls.FieldView EmailFieldView;
        protected global::Core.Web.Objects.Controls.TextBox EmailField;
        protected global::Core.Web.Objects.Controls.FieldView WebsiteFieldView;
        protected global::Core.Web.Objects.Controls.TextBox WebsiteField;
        protected global::Core.Web.Objects.Controls.FieldView LoginFieldView;
        protected global::Core.Web.Objects.Controls.TextBox LoginField;
        protected global::Core.Web.Objects.Controls.FieldView PasswordFieldView;
        protected global::Core.Web.Objects.Controls.TextBox PasswordField;
        protected global::Core.Web.Objects.Controls.FieldView ConfirmPasswordFieldView;
        protected global::Core.Web.Objects.Controls.TextBox ConfirmPasswordField;
        protected global::Core.Web.Objects.Controls.FieldView AdvertisementSourceFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList AdvertisementSourceField;
        protected global::Core.Web.Objects.Controls.FieldView CurrencyFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList CurrencyField;
        protected global::Core.Web.Controls.Common.CollapsableBlock BiilingAddressBlock;
        protected global::Core.Web.Objects.Controls.FieldView PostcodeFieldView;
        protected global::Core.Web.Objects.Controls.PostcodeLookup PostcodeField;
        protected global::Core.Web.Objects.Controls.FieldView CompanyFieldView;
        protected global::Core.Web.Objects.Controls.TextBox CompanyField;
        protected global::Core.Web.Objects.Controls.FieldView AddressFieldView;
        protected global::Core.Web.Objects.Controls.Region.AddressLineTextBox AddressField;
        protected global::Core.Web.Objects.Controls.FieldView Address2FieldView;
        protected global::Core.Web.Objects.Controls.Region.AddressLineTextBox Address2Field;
        protected global::Core.Web.Controls.Customers.AddressTextEditor AddressFields;
        protected global::Core.Web.Controls.Customers.AddressListEditor AddressLists;
        protected global::Core.Web.Controls.Common.CollapsableBlock DeliveryAddressBlock;
        protected global::Core.Web.Controls.Customers.DeliveryAddressEditor DeliveryAddressEditor;
    }
}
