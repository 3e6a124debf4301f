namespace Core.Web.Admin.Controls.Editor
{
    public partial class DeliveryAddressTextEditor
    {
        protected global::Core.Web.Objects.Controls.FieldView TownFieldView;
        protected global::Core.Web.Objects.Controls.FieldView CountyFieldView;
        protected global::Core.Web.Objects.Controls.FieldView CountryFieldView;
    }
}
