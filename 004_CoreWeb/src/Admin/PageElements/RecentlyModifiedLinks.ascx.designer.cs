namespace Core.Web.Admin.PageElements
{
    public partial class RecentlyModifiedLinks
    {
        protected global::System.Web.UI.WebControls.DropDownList EntityTypeFilter;

        protected global::System.Web.UI.WebControls.DropDownList SortField;

        protected global::System.Web.UI.WebControls.DropDownList PageSizeField;

        protected global::System.Web.UI.WebControls.PlaceHolder Items;
    }
}
