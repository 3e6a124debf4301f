/*
 * Shows the shopping basket's order items and lets the shopper change quantities, delete rows,
 * continue shopping or go to checkout. OnInit registers the delete handler, points the popup at
 * the session action result, scans the items for complex ones and sets button titles. OnLoad hides
 * the update and checkout buttons when the basket is empty. The update, checkout and Google
 * Checkout handlers all run UpdateQuantity first. UpdateQuantity reads one posted quantity field
 * per non-digital item, validates each row into one shared ValidationResult, recalculates the
 * discount and shows a success or error popup. All basket state is read from and written to
 * BasketStorage.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Common;
using norteNia.Controls;
using norteNia.Controls.Inputs;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Utility.JSHelpers;
using norteNia.Core.Utilities;
using Core.Web.Objects.Web;
using Core.Web.Objects.Shopping;
using Core.Web.Services;
using Core.Web.Services.DTO;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using norteNia.BLL.Utilities;
using Core.Web.Objects.Payment;
using norteNia.Core.Config.Constants;
using Core.DBO.Static;
using norteNia.BLL.Payment;

namespace Core.Web.Controls.Basket
{
    public class OrderItems : FrontControl
    {
        private const string quantityField = "Quantity";
        /// <summary>
        /// Column count with complex items present; ColumnsCount drops it by one without them, so 7
        /// becomes 6.
        /// </summary>
        private const int defaultColumnsCount = 7;

        /// <summary>
        /// Stays false until AnalizeItems runs in OnInit, so ColumnsCount is only meaningful after
        /// initialisation.
        /// </summary>
        private bool containsComplexItems = false;
        #region Controls
        protected PopupActionResult ActionResultView;
        protected SpanButton UpdateButton;
        protected SpanButton ContinueShoppingButton;
        protected SpanButton CheckoutButton;
        protected GoogleCheckoutButton GCheckoutButton;
        #endregion
        #region Properties
        protected bool ContainsComplexItems
        {
            get { return containsComplexItems; }
        }

        protected int ColumnsCount
        {
            get
            {
                int result = defaultColumnsCount;
                if (!ContainsComplexItems) result--;
                return result;
            }
        }
        #endregion
        #region Overriden Page's methods
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddHandler(Constants.Actions.Current.DeleteItemPattern, DeleteItemHandler);
            ActionResultView.ActionResultSource = ApplicationInstance.SessionActionResult;
            // Must run before rendering so ContainsComplexItems and ColumnsCount reflect the
            // current basket.
            AnalizeItems();
            InitButtonTitles();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateButton.Visible = BasketStorage.Instance.OrderItems.Count > 0;
            CheckoutButton.Visible = BasketStorage.Instance.OrderItems.Count > 0;
            // Google Checkout needs both the site option and a non-empty basket. The other two
            // buttons depend only on the item count.
            GCheckoutButton.Visible = SiteOptionsCollection.Instance.IsGoogleCheckoutPaymentEnabled && BasketStorage.Instance.OrderItems.Count > 0;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            RegisterStartUpScript(js.Initialization, JSHelper.OnDomReady(JSConstants.Current.OrderItemsTable));
        }
        #endregion
        /// <summary>
        /// Builds the posted form field name for a row. An item with ProductID 42 gives
        /// "Quantity_42". A null item or one without a ProductID gives plain "Quantity".
        /// UpdateQuantity reads the form with the same name.
        /// </summary>
        public string QuantityFieldName(IOrderItem orderItem)
        {
            var result = new System.Text.StringBuilder(quantityField);
            if (orderItem != null)
            {
                if (orderItem.ProductID.HasValue)
                {
                    result.AppendFormat("_{0}", orderItem.ProductID);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// The postback argument is DeleteItemTemplate formatted with the row index.
        /// DeleteItemHandler later passes that index to BasketStorage.Instance.RemoveOrderItemAt,
        /// so it is a position in BasketStorage.Instance.OrderItems.
        /// </summary>
        public string DeleteLink(int index)
        {
            return GetPostBackEventReference(string.Format(Actions.Current.DeleteItemTemplate, index));
        }

        /// <summary>
        /// Checks run in order and the first failing check returns. An empty value gives the
        /// required message. A non-integer or a value of zero or less gives the format message. A
        /// quantity above a limited stock gives the maximum message. For example, "0" fails as a
        /// format error, and "5" against a limited availability of 3 fails the stock check.
        /// </summary>
        public void ValidateRow(IOrderItem item, string value, ValidationResult result)
        {
            if (string.IsNullOrEmpty(value))
            {
                result.IsValid = false;
                result.ErrorMessages.Add(string.Format(Messages.Current.RequiredQuantityMessageTemplate, item.Reference));
                return;
            }

            int quantity;
            if (!int.TryParse(value, out quantity) || quantity <= 0)
            {
                result.IsValid = false;
                result.ErrorMessages.Add(string.Format(Messages.Current.IncorrectQuantityFormatMessageTemplate, item.Reference));
                return;
            }

            Core.DBO.Entity.Products.Product product = ProductService.Instance.GetByID(item.ProductID);
            ProductAvailability availability = ProductService.Instance.GetAvailability(product);
            // Only limited availability caps the quantity; unlimited products accept any positive
            // integer.
            if ((availability.Limited) && (quantity > availability.Quantity))
            {
                result.IsValid = false;
                result.ErrorMessages.Add(string.Format(Messages.Current.ProductMaxMessageTemplate, item.Reference, product.Quantity));
            }

            // The result is shared by all rows, so once any row has failed, later valid rows do
            // not get their quantity written.
            if (result.IsValid)
            {
                item.Quantity = quantity;
            }
        }

        /// <summary>
        /// Returns true only when every non-digital item's posted quantity passes ValidateRow. When
        /// showSuccessMessage is true, it also shows a success popup.
        /// </summary>
        private bool UpdateQuantity(bool showSuccessMessage)
        {
            var validationResult = new ValidationResult();

            foreach (var item in BasketStorage.Instance.OrderItems)
            {
                // Digital items are neither read nor validated, so their stored quantity is kept.
                if (item.IsDigital) continue;
                var value = base.Request.Form[QuantityFieldName(item)];
                ValidateRow(item, value, validationResult);
            }
            // Runs whether or not validation passed, so quantities accepted before a failing row
            // still affect the discount.
            BasketStorage.Instance.CalculateDiscountAmount();

            if (validationResult.IsValid)
            {
                if (showSuccessMessage)
                    ShowNotificationMessage(Messages.Current.Success, false, Messages.Current.SuccessfullBasketUpdateMessage);
            }
            else
            {
                // Every collected row message is shown together in one error popup.
                ShowErrorMessages(messages.OneOrMoreErrors, false, validationResult.ErrorMessages.ToArray());
            }
            return validationResult.IsValid;
        }

        private void InitButtonTitles()
        {
            UpdateButton.Title = UI.Current.UpdateButtonTitle;
            ContinueShoppingButton.Title = UI.Current.ContinueShoppingButtonTitle;
            CheckoutButton.Title = UI.Current.ProceedToCheckoutButtonTitle;
        }

        /// <summary>
        /// Stops at the first complex item; one is enough to set the flag.
        /// </summary>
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

        /// <summary>
        /// A missing or non-numeric index is ignored without any message. A success message appears
        /// only when RemoveOrderItemAt returns an item. The reference is passed through JSEscape
        /// before going into the message text.
        /// </summary>
        private void DeleteItemHandler(Dictionary<string, string> actionArgs)
        {
            int deleteIndex;
            if (actionArgs.ContainsKey(Actions.Current.IndexActionParameter) && int.TryParse(actionArgs[Actions.Current.IndexActionParameter], out deleteIndex))
            {
                var delItem = BasketStorage.Instance.RemoveOrderItemAt(deleteIndex);
                if (delItem != null)
                {
                    ShowNotificationMessage(Messages.Current.Success, false, string.Format(Messages.Current.SuccessfullProductDeletedMessage, TextUtility.JSEscape(delItem.Reference)));
                }
            }
        }

        #region Event Handling
        protected void UpdateHandler(object sender, EventArgs e)
        {
            UpdateQuantity(true);
        }

        protected void ContinueShoppingHandler(object sender, EventArgs e)
        {
            // The return URL comes from the query string. When it is missing, the code falls back
            // to the home URL. Otherwise it is URL-decoded and must pass IsLocalUrl, or the home
            // URL is used instead.
            string url = RequestParamParser.InGet(norteNia.BLL.Constants.UrlConstants.Current.ReturnUrlParameterName, string.Empty);
            url = !string.IsNullOrEmpty(url) ? HttpUtility.UrlDecode(url) : UrlBuilder.Home;
            if (!IsLocalUrl(url))
            {
                url = UrlBuilder.Home;
            }
            Response.Redirect(url);
        }

        /// <summary>
        /// An absolute URL counts as local only with the http or https scheme and the same host as
        /// the current request, compared ignoring case. Any other string counts as local unless it
        /// starts with "//", "/\" or "\". For example, "/basket" is local, "//other.host/x" is not,
        /// and an empty string is not.
        /// </summary>
        private bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            Uri absolute;
            if (Uri.TryCreate(url, UriKind.Absolute, out absolute))
            {
                return (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps)
                    && string.Equals(absolute.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
            }
            // Leading whitespace is trimmed first, so " //host" is rejected the same way as
            // "//host".
            string trimmed = url.TrimStart();
            return !trimmed.StartsWith("//") && !trimmed.StartsWith("/\\") && !trimmed.StartsWith("\\");
        }

        protected void CheckoutHandler(object sender, EventArgs e)
        {
            // Redirects only when every row validates; otherwise the page stays and shows the
            // error popup from UpdateQuantity.
            if (UpdateQuantity(false))
            {
                Response.Redirect(UrlBuilder.ConfirmPersonalDetailsUrl);
            }
        }

        protected void GoogleCheckoutHandler(object sender, EventArgs e)
        {
            if (UpdateQuantity(false))
            {
                var checkoutSender = new GoogleCheckoutSender();
                checkoutSender.SendRequest();
            }
        }
        #endregion


        /// <summary>
        /// Shows the included-in-total label when VAT is already in the total. Otherwise it shows
        /// the VAT amount formatted by UserMoney.
        /// </summary>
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
    }
}
