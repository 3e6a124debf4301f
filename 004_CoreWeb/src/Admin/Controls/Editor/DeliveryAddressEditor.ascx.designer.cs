namespace Core.Web.Admin.Controls.Editor
{
    public partial class DeliveryAddressEditor
    {
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView PostcodeFieldView;
        protected global::Core.Web.Objects.Controls.PostcodeLookup Postcode;
        protected global::Core.Web.Objects.Controls.FieldView AddressLine1FieldView;
        protected global::Core.Web.Objects.Controls.Region.AddressLineTextBox AddressLine1;
        protected global::Core.Web.Objects.Controls.FieldView AddressLine2FieldView;
        protected global::Core.Web.Objects.Controls.Region.AddressLineTextBox AddressLine2;
        protected global::Core.Web.Admin.Controls.Editor.DeliveryAddressTextEditor AddressFields;
        protected global::Core.Web.Admin.Controls.Editor.DeliveryAddressListEditor AddressLists;
        protected global::System.Web.UI.WebControls.Label IsMainFieldView;
        protected global::System.Web.UI.WebControls.CheckBox IsMain;
    }
}
