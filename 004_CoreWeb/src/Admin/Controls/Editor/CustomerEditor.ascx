<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.CustomerEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="region" Namespace="Core.Web.Objects.Controls.Region" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="CustomerAddressTextEditor" Src="~/Admin/Controls/Editor/CustomerAddressTextEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="CustomerAddressListEditor" Src="~/Admin/Controls/Editor/CustomerAddressListEditor.ascx" %>
<div id="<%= EditFormID %>" class="editor">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(AccountNumberField) %>">
        <core:FieldView ID="AccountNumberFieldView" runat="server" InputToDisplayID="AccountNumberField" />
        <core:TextBox ID="AccountNumberField" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.CustomerProfileID" Enabled="false" ExtendedTemplate-IsForSave="false" />
    </div>
    <% if (!IsUseEmailAsLoginEnabled) { %>
    <div class="<%= GetRegionCSSClass(Login) %>">
        <core:FieldView ID="LoginFieldView" runat="server" InputToDisplayID="Login" />
        <core:TextBox ID="Login" runat="server" ExtendedTemplate-PropertyName="Account.Login" />
    </div>
    <% } %>
    <div class="<%= GetRegionCSSClass(Password) %>">
        <core:FieldView ID="PasswordFieldView" runat="server" InputToDisplayID="Password" />
        <core:TextBox ID="Password" runat="server" ExtendedTemplate-PropertyName="Account.Password" TextMode="Password" />
    </div>
    <div class="<%= GetRegionCSSClass(Confirmation) %>">
        <core:FieldView ID="ConfirmationFieldView" runat="server" InputToDisplayID="Confirmation" />
        <core:TextBox ID="Confirmation" runat="server" ExtendedTemplate-PropertyName="Account.ConfirmPassword" TextMode="Password" />
    </div>
    <div class="<%= GetRegionCSSClass(Email) %>">
        <core:FieldView ID="EmailFieldView" runat="server" InputToDisplayID="Email" />
        <core:TextBox ID="Email" runat="server" ExtendedTemplate-PropertyName="Account.Email" />
    </div>
    <% if (IsAccountPaymentEnabled) { %>
    <div class="<%= GetRegionCSSClass(HasAccount) %>">
        <core:FieldView ID="HasAccountFieldView" runat="server" InputToDisplayID="HasAccount" />
        <core:CheckBox ID="HasAccount" runat="server" ExtendedTemplate-PropertyName="HasAccount" />
    </div>
    <% } %>
    <table class="balance"<%= IsAccountPaymentEnabled ? "" : " style=\"display: none\"" %>>
        <tr id="BalanceRegion" runat="server">
            <td runat="server">
                <div class="<%= GetRegionCSSClass(Balance) %>">
                    <core:FieldView ID="BalanceFieldView" runat="server" InputToDisplayID="Balance" />
                    <core:TextBox ID="Balance" runat="server" ExtendedTemplate-PropertyName="Balance" />
                </div>
            </td>
        </tr>
    </table>
    <nc:CollapsableBox ID="CollapsableBox1" runat="server">
        <Body>
            <div class="<%= GetRegionCSSClass(TitleField) %>">
                <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleField" />
                <core:DropDownList ID="TitleField" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Title" />
            </div>
            <div class="<%= GetRegionCSSClass(FirstName) %>">
                <core:FieldView ID="FirstNameFieldView" runat="server" InputToDisplayID="FirstName" />
                <core:TextBox ID="FirstName" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.FirstName" />
            </div>
            <div class="<%= GetRegionCSSClass(LastName) %>">
                <core:FieldView ID="LastNameFieldView" runat="server" InputToDisplayID="LastName" />
                <core:TextBox ID="LastName" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.LastName" />
            </div>
            <div class="<%= GetRegionCSSClass(Postcode.PostcodeBox) %>">
                <core:FieldView ID="PostcodeFieldView" runat="server" />
                <core:PostcodeLookup ID="Postcode" runat="server" PropertyName="CustomerProfile.Postcode" Target="Admin" />
            </div>
            <div class="<%= GetRegionCSSClass(Company) %>">
                <core:FieldView ID="CompanyFieldView" runat="server" InputToDisplayID="Company" />
                <core:TextBox ID="Company" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Company" />
            </div>
            <div class="<%= GetRegionCSSClass(Address) %>">
                <core:FieldView ID="AddressFieldView" runat="server" InputToDisplayID="Address" />
                <region:AddressLineTextBox ID="Address" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Address" LineNumber="0" />
            </div>
            <div class="<%= GetRegionCSSClass(Address2) %>">
                <core:FieldView ID="Address2FieldView" runat="server" InputToDisplayID="Address2" />
                <region:AddressLineTextBox ID="Address2" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Address2" LineNumber="1" />
            </div>
            <admin:CustomerAddressTextEditor ID="AddressFields" runat="server" Template-PropertyName="CustomerProfile.Town" />
            <admin:CustomerAddressListEditor ID="AddressLists" runat="server" Template-PropertyName="CustomerProfile.Town" />
            <div class="<%= GetRegionCSSClass(Phone) %>">
                <core:FieldView ID="PhoneFieldView" runat="server" InputToDisplayID="Phone" />
                <core:TextBox ID="Phone" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Phone" />
            </div>
            <div class="<%= GetRegionCSSClass(Mobile) %>">
                <core:FieldView ID="MobileFieldView" runat="server" InputToDisplayID="Mobile" />
                <core:TextBox ID="Mobile" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Mobile" />
            </div>
            <div class="<%= GetRegionCSSClass(Fax) %>">
                <core:FieldView ID="FaxFieldView" runat="server" InputToDisplayID="Fax" />
                <core:TextBox ID="Fax" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Fax" />
            </div>
            <div class="<%= GetRegionCSSClass(WebsiteField) %>">
                <core:FieldView ID="WebsiteFieldView" runat="server" InputToDisplayID="WebsiteField" />
                <core:TextBox ID="WebsiteField" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Website" />
            </div>
            <% if (IsAdvertisementSourceEnabled) { %>
            <div class="<%= GetRegionCSSClass(AdvertisementSource) %>">
                <core:FieldView ID="AdvertisementSourceFieldView" runat="server" InputToDisplayID="AdvertisementSource" />
                <core:DropDownList ID="AdvertisementSource" runat="server" ExtendedTemplate-PropertyName="AdvertisementSource" />
            </div>
            <% } %>
            <div class="<%= GetRegionCSSClass(LastLoginDate) %>">
                <core:FieldView ID="LastLoginDateFieldView" runat="server" InputToDisplayID="LastLoginDate" />
                <core:TextBox ID="LastLoginDate" runat="server" ExtendedTemplate-PropertyName="Account.LastLoginDate" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(IsSubscriber) %>">
                <core:FieldView ID="IsSubscriberFieldView" runat="server" InputToDisplayID="IsSubscriber" />
                <core:CheckBox ID="IsSubscriber" runat="server" ExtendedTemplate-PropertyName="IsSubscriber" />
            </div>
            <div class="<%= GetRegionCSSClass(CurrencyField) %>">
                <core:FieldView ID="CurrencyFieldView" runat="server" InputToDisplayID="CurrencyField" />
                <core:DropDownList ID="CurrencyField" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Currency" />
            </div>
            <div class="<%= GetRegionCSSClass(NotesFiled) %>">
                <core:FieldView ID="NotesFiledView" runat="server" InputToDisplayID="NotesFiled" />
                <core:TextBox ID="NotesFiled" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Notes" TextMode="MultiLine" Rows="5" />
            </div>
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
