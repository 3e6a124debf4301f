<%@ Page Language="C#" Inherits="Core.Web.Payment.ProtXPayment" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="norteNia.Integration.Payments" %>
<%@ Import Namespace="Core.DBO.Static" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>ProtX</title>
</head>
<body onload="var form = document.getElementById('PaymentForm'); if (form.getAttribute('action')) { form.submit(); }">
    <%-- ProtX VSP Form: the order travels encrypted in the Crypt field (success and failure
         addresses included); ProtX answers on PaymentReturn.aspx with its own crypt field. --%>
    <form id="PaymentForm" method="post" action="<%= HttpUtility.HtmlAttributeEncode(GlobalSettingsCollection.Instance.ProtXPaymentUrlValue) %>">
        <input type="hidden" name="VPSProtocol" value="<%= Config<PaymentConfig>.Current.ProtXVspProtocolVersion %>" />
        <input type="hidden" name="TxType" value="<%= Config<PaymentConfig>.Current.ProtXTxType %>" />
        <input type="hidden" name="Vendor" value="<%= HttpUtility.HtmlAttributeEncode(GlobalSettingsCollection.Instance.ProtXVendorValue) %>" />
        <input type="hidden" name="Crypt" value="<%= GetCrypt() %>" />
        <p>Redirecting to ProtX ... <input type="submit" value="Continue" /></p>
    </form>
</body>
</html>
