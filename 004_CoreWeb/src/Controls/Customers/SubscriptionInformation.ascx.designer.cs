namespace Core.Web.Controls.Customers
{
    public partial class SubscriptionInformation
    {
        protected global::Core.Web.Controls.Common.CollapsableBlock SubscriptionsBlock;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ContentDiv;
    }
}
