<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Setup.SmtpDetails" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="SpanButton" Src="~/Admin/PageElements/SpanButton.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="setup-step">
    <admin:ValidationSummary ID="Errors" runat="server" />
    <admin:ActionResultView ID="CustomActionResult" runat="server" />
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body><p>The shop sends its e-mails through this SMTP server.</p></Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(SMTPServerField) %>">
        <core:FieldView ID="SMTPServerFieldView" runat="server" InputToDisplayID="SMTPServerField" />
        <core:TextBox ID="SMTPServerField" runat="server" ExtendedTemplate-DisplayName="SMTP server" ExtendedTemplate-IsRequired="true" />
    </div>
    <div class="<%= GetRegionCSSClass(SMTPUserField) %>">
        <core:FieldView ID="FTPUserFieldView" runat="server" InputToDisplayID="SMTPUserField" />
        <core:TextBox ID="SMTPUserField" runat="server" ExtendedTemplate-DisplayName="SMTP user" ExtendedTemplate-IsRequired="false" />
    </div>
    <div class="<%= GetRegionCSSClass(SMTPPasswordField) %>">
        <core:FieldView ID="SMTPPasswordFieldView" runat="server" InputToDisplayID="SMTPPasswordField" />
        <core:TextBox ID="SMTPPasswordField" runat="server" ExtendedTemplate-DisplayName="SMTP password" ExtendedTemplate-IsRequired="false" TextMode="Password" />
    </div>
    <div class="<%= GetRegionCSSClass(ConfirmSMTPPasswordField) %>">
        <core:FieldView ID="ConfirmSMTPPasswordFieldView" runat="server" InputToDisplayID="ConfirmSMTPPasswordField" />
        <core:TextBox ID="ConfirmSMTPPasswordField" runat="server" ExtendedTemplate-DisplayName="Confirm SMTP password" ExtendedTemplate-IsRequired="false" TextMode="Password" />
    </div>
    <div class="buttons">
        <admin:SpanButton ID="Previous" runat="server" Title="Previous" />
        <admin:SpanButton ID="Next" runat="server" Title="Next" />
    </div>
</div>
