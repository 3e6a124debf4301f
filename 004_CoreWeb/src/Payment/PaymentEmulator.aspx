<%@ Page Language="C#" Inherits="Core.Web.Payment.PaymentEmulator" %>
<%@ Import Namespace="norteNia.Core.Format" %>
<%@ Import Namespace="norteNia.Integration.Payments" %>
<%@ Import Namespace="Core.DBO.Static" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>Payment emulator</title>
</head>
<body>
    <%-- Stands in for a payment provider's page: the chosen status is posted to PaymentReturn.aspx
         with the order's id, currency and amount, as EmulatorCheckPaymentCommand expects. --%>
    <h1>Payment emulator</h1>
    <form id="PaymentForm" method="post" action="<%= HttpUtility.HtmlAttributeEncode(UrlBuilder.BaseUrl + UrlBuilder.GetSuccessPaymentResultUrl(PaymentMethod)) %>">
        <dl>
            <dt>Order</dt><dd><%= Order.OrderID %></dd>
            <dt>Payment method</dt><dd><%= PaymentMethod %></dd>
            <dt>Amount</dt><dd><%= ((IMoneyFormatter)FormatProvider).FormatMoney(Order.GrandTotal) %> <%= Order.Currency.CurrencyCode %></dd>
        </dl>
        <input type="hidden" name="<%= Config.EmulatorOrderIDParam %>" value="<%= Order.OrderID %>" />
        <input type="hidden" name="<%= Config.EmulatorCurrencyParam %>" value="<%= Order.Currency.CurrencyCode %>" />
        <input type="hidden" name="<%= Config.EmulatorAmountParam %>" value="<%= ((IMoneyFormatter)FormatProvider).FormatMoney(Order.GrandTotal) %>" />
        <p>
            <label for="<%= Config.EmulatorStatusParam %>">Status</label>
            <select id="<%= Config.EmulatorStatusParam %>" name="<%= Config.EmulatorStatusParam %>">
                <option value="<%= Config.EmulatorCompletedStatus %>"><%= Config.EmulatorCompletedStatus %></option>
                <option value="Declined">Declined</option>
            </select>
        </p>
        <p>
            <input type="submit" value="Send payment notice" />
            <a href="<%= HttpUtility.HtmlAttributeEncode(UrlBuilder.BaseUrl + UrlBuilder.GetCancelPaymentResultUrl(PaymentMethod)) %>">Cancel</a>
        </p>
    </form>
</body>
</html>
