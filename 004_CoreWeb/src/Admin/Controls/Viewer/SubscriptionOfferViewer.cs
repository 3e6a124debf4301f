/*
 * Declares the controls of a read-only admin view of a subscription offer: title, description,
 * length and price.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;


using Core.Web.Admin.Controls.Viewer;
using Core.Web.Objects;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Static;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Subscriptions;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    /// <summary>
    /// There is no logic here, and the fields refer to controls of matching ID. The description is
    /// the one value held in a WysiwygLabel rather than in the Label alias.
    /// </summary>
    public class SubscriptionOfferViewer : BeanViewerControl<SubscriptionOffer>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView TitleFieldView;
        protected Label TitleLabel;
        protected FieldView DescriptionFieldView;
        protected WysiwygLabel DescriptionLabel;
        protected FieldView LengthFieldView;
        protected Label LengthLabel;
        protected FieldView PriceFieldView;
        protected Label PriceLabel;

    }
}
