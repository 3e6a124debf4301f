<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.ProfileEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div id="<%= EditFormID %>" class="editor">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(Login) %>">
        <core:FieldView ID="LoginFieldView" runat="server" InputToDisplayID="Login" />
        <core:TextBox ID="Login" runat="server" ExtendedTemplate-PropertyName="Account.Login" ExtendedTemplate-DisplayName="Login" />
    </div>
    <div class="<%= GetRegionCSSClass(Password) %>">
        <core:FieldView ID="PasswordFieldView" runat="server" InputToDisplayID="Password" />
        <core:TextBox ID="Password" runat="server" ExtendedTemplate-DisplayName="Password" TextMode="Password" />
    </div>
    <div class="<%= GetRegionCSSClass(Confirmation) %>">
        <core:FieldView ID="ConfirmationFieldView" runat="server" InputToDisplayID="Confirmation" />
        <core:TextBox ID="Confirmation" runat="server" ExtendedTemplate-DisplayName="Confirm password" TextMode="Password" />
    </div>
    <div class="<%= GetRegionCSSClass(Email) %>">
        <core:FieldView ID="EmailFieldView" runat="server" InputToDisplayID="Email" />
        <core:TextBox ID="Email" runat="server" ExtendedTemplate-PropertyName="Account.Email" ExtendedTemplate-DisplayName="Email" />
    </div>
    <div class="<%= GetRegionCSSClass(FirstName) %>">
        <core:FieldView ID="FirstNameFieldView" runat="server" InputToDisplayID="FirstName" />
        <core:TextBox ID="FirstName" runat="server" ExtendedTemplate-PropertyName="FirstName" ExtendedTemplate-DisplayName="First name" />
    </div>
    <div class="<%= GetRegionCSSClass(LastName) %>">
        <core:FieldView ID="LastNameFieldView" runat="server" InputToDisplayID="LastName" />
        <core:TextBox ID="LastName" runat="server" ExtendedTemplate-PropertyName="LastName" ExtendedTemplate-DisplayName="Last name" />
    </div>
    <div class="<%= GetRegionCSSClass(LastLoginDate) %>">
        <core:FieldView ID="LastLoginDateFieldView" runat="server" InputToDisplayID="LastLoginDate" />
        <core:TextBox ID="LastLoginDate" runat="server" ExtendedTemplate-PropertyName="Account.LastLoginDate" ExtendedTemplate-DisplayName="Last login" ReadOnly="true" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
