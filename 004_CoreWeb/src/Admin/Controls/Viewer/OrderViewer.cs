/*
 * Shows one payment order read-only in the admin area: header fields, customer and delivery
 * details, totals, and a nested list of its lines. Before the inherited viewer uses the order,
 * InitializeEntity replaces its delivery address with a freshly loaded copy.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;
using norteNia.BLL.Web;


using norteNia.Controls;

using Core.Web.Objects;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Entity.Orders;
using Core.DBO.Service.Orders;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    public class OrderViewer : BeanViewerControl<PaymentOrder>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView OrderIDFieldView;
        protected Label OrderIDField;
        protected FieldView PostedDateFieldView;
        protected Label PostedDateField;
        protected FieldView EmailFieldView;
        protected Label EmailField;
        protected FieldView OrderStatusFieldView;
        protected Label StatusField;
        protected CollapsableBox CollapsableBox2;
        /// <summary>
        /// The nested lines list is not given this viewer's entity. It looks up the order in entity
        /// storage itself, so both show the same order only if storage holds that order as its
        /// current item.
        /// </summary>
        protected OrderItemsViewer ItemsViewer;
        protected CollapsableBox CustomerInfoBox;
        protected FieldView CustomerFirstNameFieldView;
        protected Label CustomerFirstNameField;
        protected FieldView CustomerLastNameFieldView;
        protected Label CustomerLastNameField;
        protected FieldView DeliveryAddress1FieldView;
        protected Label DeliveryAddress1Field;
        protected FieldView DeliveryAddress2FieldView;
        protected Label DeliveryAddress2Field;
        protected FieldView DeliveryTownFieldView;
        protected Label DeliveryTownField;
        protected FieldView DeliveryPostcodeFieldView;
        protected Label DeliveryPostcodeField;
        protected FieldView CustomerPhoneFieldView;
        protected Label CustomerPhoneField;
        protected FieldView CustomerMobileFieldView;
        protected Label CustomerMobileField;
        protected FieldView CustomerFaxFieldView;
        protected Label CustomerFaxField;
        protected CollapsableBox TotlaInfoBox;
        protected FieldView DeliveryChargeFieldView;
        protected Label DeliveryChargeField;
        protected FieldView TotalFieldView;
        protected Label TotalField;
        protected FieldView DiscountFieldView;
        protected Label DiscountField;
        protected FieldView GiftVouchersAmountFieldView;
        protected Label GiftVouchersAmountField;
        protected FieldView VATFieldView;
        protected Label VATField;
        protected FieldView DeliveryChargeAmountFieldView;
        protected Label DeliveryChargeAmountField;
        protected FieldView GrandTotalFieldView;
        protected Label GrandTotalField;

        /// <summary>
        /// The order reads its delivery address without the address's own relations, so the
        /// address is read again whole for its town.
        /// </summary>
        protected override void InitializeEntity(PaymentOrder inputEntity)
        {
            // Base initialization runs first. The address is then replaced on the same order
            // object that was passed in.
            base.InitializeEntity(inputEntity);

            // A null order, or an order with no delivery address, is left as the base set it, with
            // no extra read.
            if (inputEntity != null && inputEntity.DeliveryAddress != null)
            {
                // The address is loaded again by its ID through the business object factory, and
                // the loaded object replaces the reference held by the order.
                inputEntity.DeliveryAddress = norteNia.DAL.BusinessObjects.Factory<Core.DBO.Entity.Regions.Address>.Current.GetByID(inputEntity.DeliveryAddress.AddressID);
            }
        }
    }

}
