/*
 * Basket control that applies and removes discount codes. The codes are stored in BasketStorage,
 * and each change rebinds the repeater. OnInit registers the delete action, links the message view
 * to the session action result and makes Enter in the code field trigger Apply. OnLoad binds the
 * stored discounts, the apply and delete handlers rebind after they change the list, and
 * OnPreRender hides the list when it is empty.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Discount;
using Core.DBO.Service.Customers;
using Core.DBO.Service.Discount;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Common;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Controls;

using norteNia.BLL.Controls;
using norteNia.BLL.Security;
using norteNia.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Currency;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;

namespace Core.Web.Controls.Basket
{
    public class DiscountList : FrontControl
    {
        protected Core.Web.Controls.Common.PopupValidationSummary PopupSummary;
        protected Core.Web.Controls.Common.PopupActionResult ActionResultView;
        protected Core.Web.Objects.Controls.FieldView DiscountCodeFieldView;
        protected Core.Web.Objects.Controls.TextBox DiscountCodeField;
        protected Core.Web.Controls.Common.SpanButton ApplyButton;
        protected System.Web.UI.WebControls.Repeater Discounts;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Delete requests come in as actions that carry an index argument, and DeleteDiscount
            // handles them.
            AddHandler(Config<Web.Constants.Actions>.Current.DeleteItemPattern, DeleteDiscount);
            ActionResultView.ActionResultSource = ApplicationInstance.SessionActionResult;
            InitButtonTitles();
            // Enter in the code field runs the Apply button's postback script, so it works the
            // same as clicking Apply.
            DiscountCodeField.Attributes["onkeydown"] = string.Format(Config<norteNia.Controls.Constants.JSConstants>.Current.OnEnterScriptPattern, ApplyButton.PostbackReference);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Discounts.DataSource = BasketStorage.Instance.Discounts;
            Discounts.DataBind();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // The check runs in PreRender, after postback handlers, so the list's visibility
            // reflects discounts added or removed during the same request.
            Discounts.Visible = BasketStorage.Instance.Discounts.Count > 0;
        }

        private void DeleteDiscount(Dictionary<string, string> actionArgs)
        {
            int index;
            // If the index parameter is missing or not a number, nothing happens.
            if (actionArgs.ContainsKey(Config<Web.Constants.Actions>.Current.IndexActionParameter) && int.TryParse(actionArgs[Config<Web.Constants.Actions>.Current.IndexActionParameter], out index))
            {
                // A null result means nothing was removed, so the list is not rebound and no
                // message is shown.
                DiscountCode discount = BasketStorage.Instance.RemoveDiscountAt(index);
                if (discount != null)
                {
                    Discounts.DataSource = BasketStorage.Instance.Discounts;
                    Discounts.DataBind();
                    // The code is escaped for JavaScript because it goes into a client-side
                    // message script.
                    ShowNotificationMessage(Config<Web.Constants.UI.Messages>.Current.Success, false, string.Format(Config<Web.Constants.UI.Messages>.Current.SuccessfullDiscountDeletedMessage, TextUtility.JSEscape(discount.Code)));
                }
            }
        }

        protected void ApplyDiscountHandler(object sender, EventArgs e)
        {
            Validate();

            if (!IsValid)
            {
                return;
            }

            // Checks run in this order: the user must be a logged-in customer, the code must
            // exist, and it must be valid for this customer and the current basket items. Only
            // then is it added. The first check that fails sets an error and stops.
            Customer customer = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);
            if (!CustomerService.Instance.IsCustomerLoggedIn(false) || customer == null)
            {
                SetActionResult(norteNia.Core.ActionResults.Error, Config<Web.Constants.UI.Messages>.Current.LogInForDiscountCodeMessage);
                return;
            }

            DiscountCode newDiscount = DiscountCodeService.Instance.GetDiscountByCode(DiscountCodeField.Text);
            if (newDiscount == null)
            {
                SetActionResult(norteNia.Core.ActionResults.Error, Config<Web.Constants.UI.Messages>.Current.DiscountCodeNotFoundMessage);
                return;
            }

            if (!DiscountCodeService.Instance.IsDiscountValid(newDiscount, customer, BasketStorage.Instance.OrderItems))
            {
                SetActionResult(norteNia.Core.ActionResults.Error, Config<Web.Constants.UI.Messages>.Current.InvalidDiscountCodeMessage);
                return;
            }

            BasketStorage.Instance.AddDiscount(newDiscount);
            Discounts.DataSource = BasketStorage.Instance.Discounts;
            Discounts.DataBind();
            SetActionResult(norteNia.Core.ActionResults.Success, Config<Web.Constants.UI.Messages>.Current.SuccessDiscountCodeMessage);
        }

        /// <summary>
        /// Results go to the session action result, which ActionResultView reads.
        /// </summary>
        private void SetActionResult(norteNia.Core.ActionResults result, string message)
        {
            ApplicationInstance.SessionActionResult.ActionResult = new norteNia.Core.ActionResultDescriptor(result, message);
        }

        private void InitButtonTitles()
        {
            DiscountCodeField.Template.DisplayName = Config<UI>.Current.DiscountCode;
            ApplyButton.Title = Config<UI>.Current.ApplyButtonTitle;
        }

        /// <summary>
        /// Fixed amounts are shown in the user's currency. Percent amounts use two decimals in the
        /// current culture, so 12.5 shows as "12.50%", or "12,50%" where the comma is the decimal
        /// separator.
        /// </summary>
        protected string FormatDiscountAmount(DiscountCode discountCode)
        {
            if (!discountCode.IsPercent)
            {
                return UserMoney(discountCode.Amount);
            }
            return string.Format("{0}%", discountCode.Amount.ToString("f2"));
        }
    }
}
