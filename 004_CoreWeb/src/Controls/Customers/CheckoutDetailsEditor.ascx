<%@ Control Language="C#" Inherits="Core.Web.Controls.Customers.CheckoutDetailsEditor" %>
<%@ Register TagPrefix="common" TagName="CollapsableBlock" Src="~/Controls/Common/CollapsableBlock.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupValidationSummary" Src="~/Controls/Common/PopupValidationSummary.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="region" Namespace="Core.Web.Objects.Controls.Region" Assembly="Core.Web" %>
<%@ Register TagPrefix="customers" TagName="AddressTextEditor" Src="~/Controls/Customers/AddressTextEditor.ascx" %>
<%@ Register TagPrefix="customers" TagName="AddressListEditor" Src="~/Controls/Customers/AddressListEditor.ascx" %>
<%@ Register TagPrefix="customers" TagName="DeliveryAddressEditor" Src="~/Controls/Customers/DeliveryAddressEditor.ascx" %>
<div id="<%= ClientID %>" class="CheckoutDetailsEditor">
    <common:PopupValidationSummary ID="PopupSummary" runat="server" SeeInContainers="true" />
    <common:CollapsableBlock ID="PersonalDetailsBlock" runat="server" IsExpanded="true">
        <Content>
            <asp:PlaceHolder ID="PersonalDetailsFields" runat="server">
                <div class="<%= GetRegionCSSClass(TitleField) %>">
                    <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleField" />
                    <core:DropDownList ID="TitleField" runat="server" ExtendedTemplate-PropertyName="Title" />
                </div>
                <div class="<%= GetRegionCSSClass(FirstNameField) %>">
                    <core:FieldView ID="FirstNameFieldView" runat="server" InputToDisplayID="FirstNameField" />
                    <core:TextBox ID="FirstNameField" runat="server" ExtendedTemplate-PropertyName="FirstName" />
                </div>
                <div class="<%= GetRegionCSSClass(LastNameField) %>">
                    <core:FieldView ID="LastNameFieldView" runat="server" InputToDisplayID="LastNameField" />
                    <core:TextBox ID="LastNameField" runat="server" ExtendedTemplate-PropertyName="LastName" />
                </div>
                <div class="<%= GetRegionCSSClass(PhoneField) %>">
                    <core:FieldView ID="PhoneFieldView" runat="server" InputToDisplayID="PhoneField" />
                    <core:TextBox ID="PhoneField" runat="server" ExtendedTemplate-PropertyName="Phone" />
                </div>
                <div class="<%= GetRegionCSSClass(MobileField) %>">
                    <core:FieldView ID="MobileFieldView" runat="server" InputToDisplayID="MobileField" />
                    <core:TextBox ID="MobileField" runat="server" ExtendedTemplate-PropertyName="Mobile" />
                </div>
                <div class="<%= GetRegionCSSClass(FaxField) %>">
                    <core:FieldView ID="FaxFieldView" runat="server" InputToDisplayID="FaxField" />
                    <core:TextBox ID="FaxField" runat="server" ExtendedTemplate-PropertyName="Fax" />
                </div>
                <div class="<%= GetRegionCSSClass(EmailField) %>">
                    <core:FieldView ID="EmailFieldView" runat="server" InputToDisplayID="EmailField" />
                    <core:TextBox ID="EmailField" runat="server" />
                </div>
                <div class="<%= GetRegionCSSClass(WebsiteField) %>">
                    <core:FieldView ID="WebsiteFieldView" runat="server" InputToDisplayID="WebsiteField" />
                    <core:TextBox ID="WebsiteField" runat="server" ExtendedTemplate-PropertyName="Website" />
                </div>
                <% if (IsAdvertisementSourceEnabled) { %>
                <div class="<%= GetRegionCSSClass(AdvertisementSourceField) %>">
                    <core:FieldView ID="AdvertisementSourceFieldView" runat="server" InputToDisplayID="AdvertisementSourceField" />
                    <core:DropDownList ID="AdvertisementSourceField" runat="server" />
                </div>
                <% } %>
            </asp:PlaceHolder>
        </Content>
    </common:CollapsableBlock>
    <common:CollapsableBlock ID="BiilingAddressBlock" runat="server" IsExpanded="true">
        <Content>
            <asp:PlaceHolder ID="BillingAddressFields" runat="server">
                <div class="<%= GetRegionCSSClass(PostcodeField.PostcodeBox) %>">
                    <core:FieldView ID="PostcodeFieldView" runat="server" />
                    <core:PostcodeLookup ID="PostcodeField" runat="server" PropertyName="Postcode" />
                </div>
                <div class="<%= GetRegionCSSClass(CompanyField) %>">
                    <core:FieldView ID="CompanyFieldView" runat="server" InputToDisplayID="CompanyField" />
                    <core:TextBox ID="CompanyField" runat="server" ExtendedTemplate-PropertyName="Company" />
                </div>
                <div class="<%= GetRegionCSSClass(AddressField) %>">
                    <core:FieldView ID="AddressFieldView" runat="server" InputToDisplayID="AddressField" />
                    <region:AddressLineTextBox ID="AddressField" runat="server" ExtendedTemplate-PropertyName="Address" LineNumber="0" />
                </div>
                <div class="<%= GetRegionCSSClass(Address2Field) %>">
                    <core:FieldView ID="Address2FieldView" runat="server" InputToDisplayID="Address2Field" />
                    <region:AddressLineTextBox ID="Address2Field" runat="server" ExtendedTemplate-PropertyName="Address2" LineNumber="1" />
                </div>
                <customers:AddressTextEditor ID="AddressFields" runat="server" Template-PropertyName="Town" />
                <customers:AddressListEditor ID="AddressLists" runat="server" Template-PropertyName="Town" />
            </asp:PlaceHolder>
        </Content>
    </common:CollapsableBlock>
    <common:CollapsableBlock ID="DeliveryAddressBlock" runat="server" IsExpanded="true">
        <Content>
            <asp:PlaceHolder ID="DeliveryAddressFields" runat="server">
                <customers:DeliveryAddressEditor ID="DeliveryAddressEditor" runat="server" />
            </asp:PlaceHolder>
        </Content>
    </common:CollapsableBlock>
</div>
