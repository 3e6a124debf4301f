<%@ Page Language="C#" Inherits="Core.Web.Payment.ChronoPayPayment" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="norteNia.Core.Format" %>
<%@ Import Namespace="norteNia.Integration.Payments" %>
<%@ Import Namespace="Core.DBO.Static" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>ChronoPay</title>
</head>
<body onload="var form = document.getElementById('PaymentForm'); if (form.getAttribute('action')) { form.submit(); }">
    <%-- ChronoPay's payment form: the price is given in ChronoPay's currency; ChronoPay posts the
         result back with the order id (cs1), product id and total (ChronoPayCheckPaymentCommand). --%>
    <form id="PaymentForm" method="post" action="<%= HttpUtility.HtmlAttributeEncode(GlobalSettingsCollection.Instance.ChronoPayPaymentUrlValue) %>">
        <input type="hidden" name="<%= Config<PaymentConfig>.Current.ChronoPayProductId %>" value="<%= HttpUtility.HtmlAttributeEncode(GlobalSettingsCollection.Instance.ChronoPayProductIdValue) %>" />
        <input type="hidden" name="product_name" value="<%= HttpUtility.HtmlAttributeEncode(GlobalSettingsCollection.Instance.ChronoPayProductNameValue) %>" />
        <input type="hidden" name="product_price" value="<%= ((IMoneyFormatter)FormatProvider).FormatMoney(Currency.Convert(Order.GrandTotal, Currency.CurrencyProvider.GetSystemCurrency(), chronoPayCurrency)) %>" />
        <input type="hidden" name="product_price_currency" value="<%= chronoPayCurrency.CurrencyCode %>" />
        <input type="hidden" name="<%= Config<PaymentConfig>.Current.ChronoPayCustomString1 %>" value="<%= Order.OrderID %>" />
        <input type="hidden" name="<%= Config<PaymentConfig>.Current.ChronoPayCustomString2 %>" value="<%= HttpUtility.HtmlAttributeEncode(GetOrderType()) %>" />
        <input type="hidden" name="email" value="<%= HttpUtility.HtmlAttributeEncode(Order.Email) %>" />
        <input type="hidden" name="cb_url" value="<%= HttpUtility.HtmlAttributeEncode(UrlBuilder.BaseUrl + UrlBuilder.GetSuccessPaymentResultUrl(PaymentTypes.ChronoPay)) %>" />
        <input type="hidden" name="decline_url" value="<%= HttpUtility.HtmlAttributeEncode(UrlBuilder.BaseUrl + UrlBuilder.GetCancelPaymentResultUrl(PaymentTypes.ChronoPay)) %>" />
        <p>Redirecting to ChronoPay ... <input type="submit" value="Continue" /></p>
    </form>
</body>
</html>
