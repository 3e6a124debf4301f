/*
 * Declares the controls of a read-only admin view of one order line: title, reference, price,
 * quantity, subtotal and description, each a FieldView paired with a Label.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;
using norteNia.BLL.Web;


using Core.Web.Objects;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Entity.Orders;
using Core.DBO.Service.Orders;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    /// <summary>
    /// This class holds no code: nothing here computes the subtotal or formats the price. The
    /// fields only refer to the controls of matching ID.
    /// </summary>
    public class OrderItemViewer : BeanViewerControl<PaymentOrderItem>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView TitleFieldView;
        protected Label TitleField;
        protected FieldView ReferenceFieldView;
        protected Label ReferenceField;
        protected FieldView PriceFieldView;
        protected Label PriceField;
        protected FieldView QuantityFieldView;
        protected Label QuantityField;
        protected FieldView SubTotalFieldView;
        protected Label SubTotalField;
        protected FieldView DescriptionFieldView;
        protected Label DescriptionField;

    }
}
