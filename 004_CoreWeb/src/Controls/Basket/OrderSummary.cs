/*
 * Shows the checkout summary of the basket: shipping choice, discount, gift vouchers, VAT, grand
 * total and a terms checkbox. For baskets that are not downloadable, OnInit sets up
 * ShippingMethodList as a required list of delivery charges filtered for the basket items. OnLoad
 * then binds that list and preselects the delivery charge stored in the basket. Downloadable
 * baskets use DeliveryChargeService's downloadable delivery charge instead of the list. Delivery
 * feeds GrandTotal, and ValidateIsAgree passes only when the agreement box is checked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Core.Web.Controls.Common;
using norteNia.Controls;
using Core.Web.Objects.Controls;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using norteNia.Controls.Inputs;
using Core.Web.Objects.Utility.JSHelpers;
using Core.Web.Objects.Shopping;
using Core.DBO.Entity.Delivery;
using Core.DBO.Service.Delivery;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Payment;
using FieldView = Core.Web.Objects.Controls.FieldView;

namespace Core.Web.Controls.Basket
{
    public class OrderSummary : FrontControl
    {
        /// <summary>
        /// ColumnCount uses 6 when a discount is shown and 5 otherwise.
        /// </summary>
        private const int columnCountWithDiscount = 6;
        private bool containsComplexItems = false;
        #region Controls
        protected PopupValidationSummary PopupSummary;
        protected FieldView DiscountCodeFieldView;
        protected DeliveryList ShippingMethodList;
        protected Core.Web.Objects.Controls.CheckBox IAgree;
        protected norteNia.Controls.Inputs.CustomValidator AgreeValidator;
        #endregion

        #region Properties
        /// <summary>
        /// Both the discount flag and a positive discount amount are needed; a flagged discount of
        /// 0 stays hidden.
        /// </summary>
        protected bool ShowDiscount
        {
            get { return BasketStorage.Instance.IsDiscount && BasketStorage.Instance.DiscountAmount > 0m; }
        }

        protected bool ShowVouchers
        {
            get { return BasketStorage.Instance.GiftVouchersAmount > 0m; }
        }

        protected bool ContainsComplexItems
        {
            get { return containsComplexItems; }
        }

        protected int ColumnCount
        {
            get
            {
                int result = columnCountWithDiscount;
                if (!ShowDiscount) result--;
                return result;
            }
        }

        /// <summary>
        /// Gets the selected delivery charge.
        /// </summary>
        public DeliveryCharge Delivery
        {
            // Evaluated on every access, so it reflects whatever the list currently holds,
            // including a value posted back by the user.
            get
            {
                DeliveryCharge result;
                if (!IsDownloadable)
                {
                    result = ShippingMethodList.PropertyValue as DeliveryCharge;
                }
                else
                {
                    result = DeliveryChargeService.Instance.GetDownloadableDeliveryCharge();
                }
                return result;
            }
        }

        protected static bool IsDownloadable
        {
            get { return BasketStorage.Instance.IsDownloadable; }
        }

        public decimal GrandTotal
        {
            get
            {
                // Worked example: total 100, VAT 20, delivery 5, discount 10 and vouchers 130 give
                // 100 + 20 + 5 - 10 - 130 = -15. That is then raised to 0. A missing delivery
                // charge or price adds nothing.
                decimal result = BasketStorage.Instance.Total + BasketStorage.Instance.VAT;
                if (Delivery != null && Delivery.Price != null)
                {
                    result += Delivery.Price.Value;
                }
                result -= BasketStorage.Instance.DiscountAmount;
                result -= BasketStorage.Instance.GiftVouchersAmount;
                if (result < 0m) result = 0m;
                return result;
            }

        }

        protected string Vat
        {
            get
            {
                string result;
                if (BasketStorage.Instance.VatIncludedInTotal)
                {
                    result = UI.Current.VatIncludedInTotal;
                }
                else
                {
                    result = UserMoney(BasketStorage.Instance.VAT);
                }

                return result;
            }
        }
        #endregion
        #region Overriden Page's methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Reset to not required first, so downloadable baskets never demand a shipping choice.
            ShippingMethodList.Template.IsRequired = false;
            if (!IsDownloadable)
            {
                ShippingMethodList.Template.IsRequired = true;
                ShippingMethodList.Factory = Factory<DeliveryCharge>.Current;
                ShippingMethodList.TextField = "FrontDeliveryMethodWithPrice";
                ShippingMethodList.OrderField = "DeliveryChargeID";
                // Limits the offered delivery charges to those that fit the current basket items.
                ShippingMethodList.Condition = DeliveryChargeService.Instance.GetDeliveryCriterionForBasket(BasketStorage.Instance.OrderItems);
            }
            AnalizeItems();
            InitUIConstants();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!IsDownloadable)
            {
                // Binding has to happen before the stored choice is set, so the list already holds
                // the item that will be selected.
                ShippingMethodList.DataBind();
                // The basket's stored delivery choice becomes the list's value (and so its selection)
                // only when the list has none, so a choice posted back by the user wins.
                bool shouldSelect = Delivery == null;
                // With no stored delivery charge ID, nothing is preselected and the default item
                // stays.
                if (BasketStorage.Instance.DeliveryChargeID != null)
                {
                    if (shouldSelect)
                    {
                        ShippingMethodList.PropertyValue = ShippingMethodList.Factory.GetByID(BasketStorage.Instance.DeliveryChargeID);
                    }
                }
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            RegisterStartUpScript(js.Initialization, JSHelper.OnDomReady(JSConstants.Current.OrderItemsTable));
        }
        #endregion


        protected void ValidateIsAgree(object source, ServerValidateEventArgs args)
        {
            args.IsValid = IAgree.Checked;
        }

        private void InitUIConstants()
        {
            ShippingMethodList.Template.DisplayName = UI.Current.Shipping;
            ShippingMethodList.DefaultItemText = UI.Current.DropDownListDefaultItemText;
            AgreeValidator.ErrorMessage = Messages.Current.TermsNotConfirmedErrorMessage;
        }

        private void AnalizeItems()
        {
            foreach (var item in BasketStorage.Instance.OrderItems)
            {
                if (item.IsComplex)
                {
                    containsComplexItems = true;
                    break;
                }
            }
        }
    }
}
