<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.CaptchaInput" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="Captcha">
    <core:FieldView ID="CaptchaCodeFieldView" runat="server" />
    <img id="<%= ImageID %>" class="CaptchaImage" src="<%= ResolveUrl("~/Files/images/blank.gif") %>" alt="" width="102" height="39" />
    <a id="<%= ReloadButtonID %>" class="ReloadCaptcha" href="javascript:void(0);"><%= UI.Current.ReloadCaptchaImage %></a>
    <asp:HiddenField ID="CaptchaImageKey" runat="server" />
    <core:TextBox ID="CaptchaCodeField" runat="server" />
</div>
