<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.CustomerViewer" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="CustomerAttributesViewer" Src="~/Admin/Controls/Binding/AttributeValues/CustomerAttributesViewer.ascx" %>
<div class="viewer">
    <nc:CollapsableBox ID="CollapsableBox1" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(FullNameField) %>">
        <core:FieldView ID="FullNameFieldView" runat="server" InputToDisplayID="FullNameField" />
        <core:Label ID="FullNameField" runat="server" Template-PropertyName="CustomerProfile.FullName" />
    </div>
    <div class="<%= GetRegionCSSClass(AccountNumberField) %>">
        <core:FieldView ID="AccountNumberFieldView" runat="server" InputToDisplayID="AccountNumberField" />
        <core:Label ID="AccountNumberField" runat="server" Template-PropertyName="CustomerProfile.CustomerProfileID" />
    </div>
    <% if (ShowBalance) { %>
    <div class="<%= GetRegionCSSClass(Balance) %>">
        <core:FieldView ID="BalanceFieldView" runat="server" InputToDisplayID="Balance" />
        <core:Label ID="Balance" runat="server" Template-PropertyName="Balance" FormatAsMoney="true" />
    </div>
    <% } %>
    <% if (!IsUseEmailAsLoginEnabled) { %>
    <div class="<%= GetRegionCSSClass(Login) %>">
        <core:FieldView ID="LoginFieldView" runat="server" InputToDisplayID="Login" />
        <core:Label ID="Login" runat="server" Template-PropertyName="Account.Login" />
    </div>
    <% } %>
    <div class="<%= GetRegionCSSClass(Email) %>">
        <core:FieldView ID="EmailFieldView" runat="server" InputToDisplayID="Email" />
        <core:Label ID="Email" runat="server" Template-PropertyName="Account.Email" />
    </div>
    <div class="<%= GetRegionCSSClass(Role) %>">
        <core:FieldView ID="RoleFieldView" runat="server" InputToDisplayID="Role" />
        <core:Label ID="Role" runat="server" Template-PropertyName="Account.AccountType.Name" />
    </div>
    <div class="<%= GetRegionCSSClass(Company) %>">
        <core:FieldView ID="CompanyFieldView" runat="server" InputToDisplayID="Company" />
        <core:Label ID="Company" runat="server" Template-PropertyName="CustomerProfile.Company" />
    </div>
    <div class="<%= GetRegionCSSClass(FullAddress) %>">
        <core:FieldView ID="FullAddressFieldView" runat="server" InputToDisplayID="FullAddress" />
        <core:Label ID="FullAddress" runat="server" Template-PropertyName="CustomerProfile.FullAddress" />
    </div>
    <div class="<%= GetRegionCSSClass(Phone) %>">
        <core:FieldView ID="PhoneFieldView" runat="server" InputToDisplayID="Phone" />
        <core:Label ID="Phone" runat="server" Template-PropertyName="CustomerProfile.Phone" />
    </div>
    <div class="<%= GetRegionCSSClass(Mobile) %>">
        <core:FieldView ID="MobileFieldView" runat="server" InputToDisplayID="Mobile" />
        <core:Label ID="Mobile" runat="server" Template-PropertyName="CustomerProfile.Mobile" />
    </div>
    <div class="<%= GetRegionCSSClass(Fax) %>">
        <core:FieldView ID="FaxFieldView" runat="server" InputToDisplayID="Fax" />
        <core:Label ID="Fax" runat="server" Template-PropertyName="CustomerProfile.Fax" />
    </div>
    <div class="<%= GetRegionCSSClass(WebsiteField) %>">
        <core:FieldView ID="WebsiteFieldView" runat="server" InputToDisplayID="WebsiteField" />
        <core:Label ID="WebsiteField" runat="server" Template-PropertyName="CustomerProfile.Website" />
    </div>
    <div class="<%= GetRegionCSSClass(LastLoginDate) %>">
        <core:FieldView ID="LastLoginDateFieldView" runat="server" InputToDisplayID="LastLoginDate" />
        <core:Label ID="LastLoginDate" runat="server" Template-PropertyName="Account.LastLoginDate" />
    </div>
    <div class="<%= GetRegionCSSClass(IsSubscriber) %>">
        <core:BooleanLabel ID="IsSubscriber" runat="server" Template-PropertyName="IsSubscriber" />
    </div>
    <div class="<%= GetRegionCSSClass(CurrencyField) %>">
        <core:FieldView ID="CurrencyFieldView" runat="server" InputToDisplayID="CurrencyField" />
        <core:Label ID="CurrencyField" runat="server" Template-PropertyName="CustomerProfile.Currency.Name" Template-DisplayName="Currency" />
    </div>
    <div class="<%= GetRegionCSSClass(NotesFiled) %>">
        <core:FieldView ID="NotesFiledView" runat="server" InputToDisplayID="NotesFiled" />
        <core:Label ID="NotesFiled" runat="server" Template-PropertyName="CustomerProfile.Notes" />
    </div>
    <nc:CollapsableBox ID="AttributesBox" runat="server">
        <Body>
            <admin:CustomerAttributesViewer ID="AttributeValues" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
