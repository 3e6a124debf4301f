namespace Core.Web.Admin.Controls.Settings.Listing
{
    public partial class UnitListing
    {
        protected global::Core.Web.Objects.Controls.FilterTextBox SearchBox;
    }
}
