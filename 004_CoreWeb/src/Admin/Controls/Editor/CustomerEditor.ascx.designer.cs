namespace Core.Web.Admin.Controls.Editor
{
    public partial class CustomerEditor
    {
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView AccountNumberFieldView;
        protected global::Core.Web.Objects.Controls.TextBox AccountNumberField;
        protected global::Core.Web.Objects.Controls.FieldView LoginFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Login;
        protected global::Core.Web.Objects.Controls.FieldView PasswordFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Password;
        protected global::Core.Web.Objects.Controls.FieldView ConfirmationFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Confirmation;
        protected global::Core.Web.Objects.Controls.FieldView EmailFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Email;
        protected global::Core.Web.Objects.Controls.FieldView HasAccountFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox HasAccount;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow BalanceRegion;
        protected global::Core.Web.Objects.Controls.FieldView BalanceFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Balance;
        protected global::norteNia.Controls.CollapsableBox CollapsableBox1;
        protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList TitleField;
        protected global::Core.Web.Objects.Controls.FieldView FirstNameFieldView;
        protected global::Core.Web.Objects.Controls.TextBox FirstName;
        protected global::Core.Web.Objects.Controls.FieldView LastNameFieldView;
        protected global::Core.Web.Objects.Controls.TextBox LastName;
        protected global::Core.Web.Objects.Controls.FieldView PostcodeFieldView;
        protected global::Core.Web.Objects.Controls.PostcodeLookup Postcode;
        protected global::Core.Web.Objects.Controls.FieldView CompanyFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Company;
        protected global::Core.Web.Objects.Controls.FieldView AddressFieldView;
        protected global::Core.Web.Objects.Controls.Region.AddressLineTextBox Address;
        protected global::Core.Web.Objects.Controls.FieldView Address2FieldView;
        protected global::Core.Web.Objects.Controls.Region.AddressLineTextBox Address2;
        protected global::Core.Web.Admin.Controls.Editor.CustomerAddressTextEditor AddressFields;
        protected global::Core.Web.Admin.Controls.Editor.CustomerAddressListEditor AddressLists;
        protected global::Core.Web.Objects.Controls.FieldView PhoneFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Phone;
        protected global::Core.Web.Objects.Controls.FieldView MobileFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Mobile;
        protected global::Core.Web.Objects.Controls.FieldView FaxFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Fax;
        protected global::Core.Web.Objects.Controls.FieldView WebsiteFieldView;
        protected global::Core.Web.Objects.Controls.TextBox WebsiteField;
        protected global::Core.Web.Objects.Controls.FieldView AdvertisementSourceFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList AdvertisementSource;
        protected global::Core.Web.Objects.Controls.FieldView LastLoginDateFieldView;
        protected global::Core.Web.Objects.Controls.TextBox LastLoginDate;
        protected global::Core.Web.Objects.Controls.FieldView IsSubscriberFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox IsSubscriber;
        protected global::Core.Web.Objects.Controls.FieldView CurrencyFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList CurrencyField;
        protected global::Core.Web.Objects.Controls.FieldView NotesFiledView;
        protected global::Core.Web.Objects.Controls.TextBox NotesFiled;
    }
}
