/*
 * Declares the controls of a read-only admin view of a subscription: title, description, and three
 * related lists for categories, content pages and products, each headed by a StaticLabel.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;


using Core.Web.Admin.Controls.Binding.Subscriptions;
using Core.Web.Admin.Controls.Viewer;
using Core.Web.Objects;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Static;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Service.Subscriptions;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    /// <summary>
    /// Unlike the media file viewer, no code here sets the StaticLabel captions or passes the
    /// entity to the related lists. The class adds nothing beyond the inherited viewer.
    /// </summary>
    public class SubscriptionViewer : BeanViewerControl<Subscription>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView TitleFieldView;
        protected Label TitleLabel;
        protected FieldView DescriptionFieldView;
        protected Label DescriptionLabel;
        protected StaticLabel SubscriptionCategoriesLabel;
        protected SubscriptionCategoriesViewer SubscriptionCategories;
        protected StaticLabel SubscriptionContentPagesLabel;
        protected SubscriptionContentPagesViewer SubscriptionContentPages;
        protected StaticLabel SubscriptionProductsLabel;
        protected SubscriptionProductsViewer SubscriptionProducts;

    }
}
