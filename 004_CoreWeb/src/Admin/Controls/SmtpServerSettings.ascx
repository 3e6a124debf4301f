<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.SmtpServerSettings" %>
<%@ Import Namespace="Core.DBO.Static" %>
<div class="smtp-server-settings">
    <span class="label">SMTP server:</span>
    <span><%= HttpUtility.HtmlEncode(GlobalSettingsCollection.Instance.SmtpHost.Value) %></span>
</div>
