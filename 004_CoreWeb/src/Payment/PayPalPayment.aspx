<%@ Page Language="C#" Inherits="Core.Web.Payment.PayPalPayment" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="norteNia.Integration.Payments" %>
<%@ Import Namespace="Core.DBO.Static" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>PayPal</title>
</head>
<body onload="var form = document.getElementById('PaymentForm'); if (form.getAttribute('action')) { form.submit(); }">
    <%-- PayPal Website Payments Standard: the order goes to PayPal, which posts the payment back to
         PaymentReturn.aspx (PayPalCheckPaymentCommand checks invoice, currency and amount). --%>
    <form id="PaymentForm" method="post" action="<%= HttpUtility.HtmlAttributeEncode(GlobalSettingsCollection.Instance.PayPalPaymentUrlValue) %>">
        <input type="hidden" name="cmd" value="_xclick" />
        <input type="hidden" name="business" value="<%= HttpUtility.HtmlAttributeEncode(GlobalSettingsCollection.Instance.PayPalAccountValue) %>" />
        <input type="hidden" name="item_name" value="<%= HttpUtility.HtmlAttributeEncode(GlobalSettingsCollection.Instance.StoreNameValue + " " + Order.OrderID) %>" />
        <input type="hidden" name="<%= Config<PaymentConfig>.Current.PayPalInvoiceIDParam %>" value="<%= Order.TransactionID %>" />
        <input type="hidden" name="amount" value="<%= FormatMoney(Order.GrandTotal) %>" />
        <input type="hidden" name="currency_code" value="<%= Order.Currency.CurrencyCode %>" />
        <input type="hidden" name="email" value="<%= HttpUtility.HtmlAttributeEncode(Order.Email) %>" />
        <input type="hidden" name="no_shipping" value="1" />
        <input type="hidden" name="rm" value="2" />
        <input type="hidden" name="cbt" value="<%= HttpUtility.HtmlAttributeEncode(ReturnText) %>" />
        <input type="hidden" name="return" value="<%= HttpUtility.HtmlAttributeEncode(UrlBuilder.BaseUrl + UrlBuilder.GetSuccessPaymentResultUrl(PaymentTypes.PayPal)) %>" />
        <input type="hidden" name="cancel_return" value="<%= HttpUtility.HtmlAttributeEncode(UrlBuilder.BaseUrl + UrlBuilder.GetCancelPaymentResultUrl(PaymentTypes.PayPal)) %>" />
        <input type="hidden" name="notify_url" value="<%= HttpUtility.HtmlAttributeEncode(UrlBuilder.BaseUrl + UrlBuilder.GetSuccessPaymentResultUrl(PaymentTypes.PayPal)) %>" />
        <p>Redirecting to PayPal ... <input type="submit" value="Continue" /></p>
    </form>
</body>
</html>
