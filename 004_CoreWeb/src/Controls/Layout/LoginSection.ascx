<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.LoginSection" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupValidationSummary" Src="~/Controls/Common/PopupValidationSummary.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div id="<%= ClientID %>" class="LoginSection">
    <common:PopupValidationSummary ID="ValidationSummary" runat="server" />
    <h3><%= UI.Current.LoginSectionTitle %></h3>
    <label for="<%= LoginField.ClientID %>"><%= UI.Current.LoginWatermarkText %></label>
    <core:TextBox ID="LoginField" runat="server" ExtendedTemplate-DisplayName="Login" />
    <label for="<%= PasswordField.ClientID %>"><%= UI.Current.PasswordWatermarkText %></label>
    <core:TextBox ID="PasswordField" runat="server" ExtendedTemplate-DisplayName="Password" TextMode="Password" />
    <common:SpanButton ID="LoginButton" runat="server" OnClick="LoginClickHandler" />
    <a id="ForgotPassword" runat="server" href="javascript:void(0);" class="ForgotPassword"><%= UI.Current.ForgotPasswordText %></a>
    <a href="<%= UrlBuilder.Login %>" class="SignUp"><%= UI.Current.SignUpNowText %></a>
</div>
