<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.AdministratorViewer" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="viewer">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(Login) %>">
        <core:FieldView ID="LoginFieldView" runat="server" InputToDisplayID="Login" />
        <core:Label ID="Login" runat="server" Template-PropertyName="Account.Login" />
    </div>
    <div class="<%= GetRegionCSSClass(Password) %>">
        <core:FieldView ID="PasswordFieldView" runat="server" InputToDisplayID="Password" />
        <core:Label ID="Password" runat="server" Visible="false" />
    </div>
    <div class="<%= GetRegionCSSClass(Confirmation) %>">
        <core:FieldView ID="ConfirmationFieldView" runat="server" InputToDisplayID="Confirmation" />
        <core:Label ID="Confirmation" runat="server" Visible="false" />
    </div>
    <div class="<%= GetRegionCSSClass(Email) %>">
        <core:FieldView ID="EmailFieldView" runat="server" InputToDisplayID="Email" />
        <core:Label ID="Email" runat="server" Template-PropertyName="Account.Email" />
    </div>
    <div class="<%= GetRegionCSSClass(Role) %>">
        <core:FieldView ID="RoleFieldView" runat="server" InputToDisplayID="Role" />
        <core:Label ID="Role" runat="server" Template-PropertyName="Account.AccountType.Name" />
    </div>
    <div class="<%= GetRegionCSSClass(FirstName) %>">
        <core:FieldView ID="FirstNameFieldView" runat="server" InputToDisplayID="FirstName" />
        <core:Label ID="FirstName" runat="server" Template-PropertyName="FirstName" />
    </div>
    <div class="<%= GetRegionCSSClass(LastName) %>">
        <core:FieldView ID="LastNameFieldView" runat="server" InputToDisplayID="LastName" />
        <core:Label ID="LastName" runat="server" Template-PropertyName="LastName" />
    </div>
    <div class="<%= GetRegionCSSClass(LastLoginDate) %>">
        <core:FieldView ID="LastLoginDateFieldView" runat="server" InputToDisplayID="LastLoginDate" />
        <core:Label ID="LastLoginDate" runat="server" Template-PropertyName="Account.LastLoginDate" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
