<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Setup.AccountDetails" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="SpanButton" Src="~/Admin/PageElements/SpanButton.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="setup-step">
    <admin:ValidationSummary ID="Errors" runat="server" />
    <admin:ActionResultView ID="CustomActionResult" runat="server" />
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body><p>The administrator's account has every permission in the administration area.</p></Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(LoginField) %>">
        <core:FieldView ID="LoginFieldView" runat="server" InputToDisplayID="LoginField" />
        <core:TextBox ID="LoginField" runat="server" ExtendedTemplate-DisplayName="Login" ExtendedTemplate-IsRequired="true" />
    </div>
    <div class="<%= GetRegionCSSClass(PasswordField) %>">
        <core:FieldView ID="PasswordFieldView" runat="server" InputToDisplayID="PasswordField" />
        <core:TextBox ID="PasswordField" runat="server" ExtendedTemplate-DisplayName="Password" ExtendedTemplate-IsRequired="true" TextMode="Password" />
    </div>
    <div class="<%= GetRegionCSSClass(ConfirmPasswordField) %>">
        <core:FieldView ID="ConfirmPasswordFieldView" runat="server" InputToDisplayID="ConfirmPasswordField" />
        <core:TextBox ID="ConfirmPasswordField" runat="server" ExtendedTemplate-DisplayName="Confirm password" ExtendedTemplate-IsRequired="true" TextMode="Password" />
    </div>
    <div class="<%= GetRegionCSSClass(EmailField) %>">
        <core:FieldView ID="EmailFieldView" runat="server" InputToDisplayID="EmailField" />
        <core:TextBox ID="EmailField" runat="server" ExtendedTemplate-DisplayName="E-mail" ExtendedTemplate-IsRequired="true" />
    </div>
    <div class="<%= GetRegionCSSClass(FirstNameField) %>">
        <core:FieldView ID="FirstNameFieldView" runat="server" InputToDisplayID="FirstNameField" />
        <core:TextBox ID="FirstNameField" runat="server" ExtendedTemplate-DisplayName="First name" ExtendedTemplate-IsRequired="true" />
    </div>
    <div class="<%= GetRegionCSSClass(LastNameField) %>">
        <core:FieldView ID="LastNameFieldView" runat="server" InputToDisplayID="LastNameField" />
        <core:TextBox ID="LastNameField" runat="server" ExtendedTemplate-DisplayName="Last name" ExtendedTemplate-IsRequired="true" />
    </div>
    <div class="buttons">
        <admin:SpanButton ID="Previous" runat="server" Title="Previous" />
        <admin:SpanButton ID="Next" runat="server" Title="Next" />
    </div>
</div>
