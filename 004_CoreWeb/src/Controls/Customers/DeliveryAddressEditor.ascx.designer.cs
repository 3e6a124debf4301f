namespace Core.Web.Controls.Customers
{
    public partial class DeliveryAddressEditor
    {
        protected global::Core.Web.Objects.Controls.FieldView PostcodeFieldView;
        protected global::Core.Web.Objects.Controls.PostcodeLookup PostcodeField;
        protected global::Core.Web.Objects.Controls.FieldView AddressFieldView;
        protected global::Core.Web.Objects.Controls.Region.AddressLineTextBox AddressField;
        protected global::Core.Web.Objects.Controls.FieldView Address2FieldView;
        protected global::Core.Web.Objects.Controls.Region.AddressLineTextBox Address2Field;
        protected global::Core.Web.Controls.Customers.AddressTextEditor AddressFields;
        protected global::Core.Web.Controls.Customers.AddressListEditor AddressLists;
    }
}
