<%@ Page Language="C#" Inherits="Core.Web.Payment.WorldPayPayment" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="norteNia.Core.Format" %>
<%@ Import Namespace="norteNia.Integration.Payments" %>
<%@ Import Namespace="Core.DBO.Static" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>WorldPay</title>
</head>
<body onload="var form = document.getElementById('PaymentForm'); if (form.getAttribute('action')) { form.submit(); }">
    <%-- WorldPay's purchase form: WorldPay posts the result back to the callback address set up in
         the WorldPay account (PaymentReturn.aspx?result=success&method=WorldPay). --%>
    <form id="PaymentForm" method="post" action="<%= HttpUtility.HtmlAttributeEncode(GlobalSettingsCollection.Instance.WorldPayPaymentUrlValue) %>">
        <input type="hidden" name="instId" value="<%= HttpUtility.HtmlAttributeEncode(GlobalSettingsCollection.Instance.WorldPayInstalationIDValue) %>" />
        <input type="hidden" name="<%= Config<PaymentConfig>.Current.WorldPayOrderIDParam %>" value="<%= Order.OrderID %>" />
        <input type="hidden" name="amount" value="<%= ((IMoneyFormatter)FormatProvider).FormatMoney(Order.GrandTotal) %>" />
        <input type="hidden" name="<%= Config<PaymentConfig>.Current.WorldPayCurrencyCodeParam %>" value="<%= Order.Currency.CurrencyCode %>" />
        <input type="hidden" name="desc" value="<%= HttpUtility.HtmlAttributeEncode(GlobalSettingsCollection.Instance.StoreNameValue + " " + Order.OrderID) %>" />
        <input type="hidden" name="email" value="<%= HttpUtility.HtmlAttributeEncode(Order.Email) %>" />
        <p>Redirecting to WorldPay ... <input type="submit" value="Continue" /></p>
    </form>
</body>
</html>
