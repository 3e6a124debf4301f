namespace Core.Web.Admin.PageElements
{
    public partial class ValidationSummary
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Messages;

        protected global::norteNia.Controls.CollapsableBox CollapsableBox1;

        protected global::System.Web.UI.WebControls.Repeater ErrorsList;
    }
}
