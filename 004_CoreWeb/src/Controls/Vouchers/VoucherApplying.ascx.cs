/*
 * Lets a shopper enter a gift voucher code, apply it to the basket held by BasketStorage.Instance,
 * and remove vouchers already applied. OnInit registers the cancel action handler, points the
 * popup result view at the session action result and sets the field and button captions. OnLoad
 * then binds the repeater to the basket's vouchers. Applying goes through page validation and uses
 * the order total taken from the hosting page. Both apply and cancel rebind the repeater and show
 * a notification on success.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.Controls;

using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Controls.Common;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Presentation;

using UI = Core.Web.Constants.UI;

namespace Core.Web.Controls.Vouchers
{
    /// <summary>
    /// Отображение ввода ваучера для скидки
    /// </summary>
    public partial class VoucherApplying : FrontControl
    {
        /// <summary>
        /// Общая сумма заказа (без учета ваучеров) 
        /// </summary>
        protected decimal GrandTotal
        {
            get
            {
                // Falls back to 0 when the hosting page does not implement IOrderPage, so on any
                // other page a voucher is applied against a zero total.
                decimal grandTotal = 0;
                IOrderPage OrderPage = Page as IOrderPage;
                if (OrderPage != null)
                {
                    grandTotal = OrderPage.GrandTotal;
                }
                return grandTotal;
            }
        }

        /// <summary>
        /// On Init
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Registers CancelVoucherHandler for requests matching the configured cancel pattern;
            // the handler receives the action's arguments as a name/value dictionary.
            AddHandler(Config<Constants.Actions>.Current.CancelVoucherPattern, CancelVoucherHandler);
            ActionResultView.ActionResultSource = ApplicationInstance.SessionActionResult;
            InitTitles();
        }

        /// <summary>
        /// On Load
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Binds on every load, postbacks included, so the list reflects the basket before any
            // event handler runs.
            DataBindAppliedVouchers();
        }

        /// <summary>
        /// Удаление ранее наложенного ваучера
        /// </summary>
        private void CancelVoucherHandler(Dictionary<string, string> actionArgs)
        {
            // A missing or empty code parameter, or a failed cancel result, ends the method with
            // no message shown.
            if (actionArgs.ContainsKey(Config<Actions>.Current.CodeParam))
            {
                string currentVoucherCode = actionArgs[Config<Actions>.Current.CodeParam];
                if (!string.IsNullOrEmpty(currentVoucherCode))
                {
                    CommandResultInfo result = BasketStorage.Instance.CancelGiftVoucher(currentVoucherCode);
                    if (result.IsSuccess)
                    {
                        // Rebinds so the repeater no longer lists the cancelled voucher.
                        DataBindAppliedVouchers();
                        ShowNotificationMessage(Config<UI.Messages>.Current.Success, false, string.Format(Config<UI.Messages>.Current.GiftVoucherCanceledSuccess, TextUtility.JSEscape(currentVoucherCode)));
                    }
                }
            }
        }

        /// <summary>
        /// Применение ваучера на скидку
        /// </summary>
        protected void ApplyVoucherHandler(object sender, EventArgs e)
        {
            // Runs the page validators first; an invalid entry returns before the basket is
            // touched.
            Validate();

            if (!IsValid)
            {
                return;
            }

            CommandResultInfo result = BasketStorage.Instance.ApplyGiftVoucher(VoucherCodeField.Text, GrandTotal);
            if (result.IsSuccess)
            {
                VoucherCodeField.Clear();
                // Button click events are raised after Load, so this rebind is needed for the
                // newly applied voucher to appear in the same response.
                DataBindAppliedVouchers();
                ShowNotificationMessage(Config<UI.Messages>.Current.Success, false, result.Description);
            }
            else
            {
                ShowErrorMessage(messages.OneOrMoreErrors, false, result.Description);
            }
        }

        /// <summary>
        /// Привязка данных о ваучерах
        /// </summary>
        private void DataBindAppliedVouchers()
        {
            AppliedVouchers.DataSource = BasketStorage.Instance.Vouchers.Values;
            AppliedVouchers.DataBind();
        }

        /// <summary>
        /// Инициализация полей и кнопок ваучера
        /// </summary>
        private void InitTitles()
        {
            VoucherCodeField.Template.DisplayName = Config<UI.UI>.Current.GiftVoucherCode;
            ApplyButton.Title = Config<UI.UI>.Current.ApplyButtonTitle;
        }
    }
}
