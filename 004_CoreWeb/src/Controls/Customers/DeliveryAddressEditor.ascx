<%@ Control Language="C#" Inherits="Core.Web.Controls.Customers.DeliveryAddressEditor" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="region" Namespace="Core.Web.Objects.Controls.Region" Assembly="Core.Web" %>
<%@ Register TagPrefix="customers" TagName="AddressTextEditor" Src="~/Controls/Customers/AddressTextEditor.ascx" %>
<%@ Register TagPrefix="customers" TagName="AddressListEditor" Src="~/Controls/Customers/AddressListEditor.ascx" %>
<div id="<%= ClientID %>" class="DeliveryAddressEditor">
    <div class="<%= GetRegionCSSClass(PostcodeField.PostcodeBox) %>">
        <core:FieldView ID="PostcodeFieldView" runat="server" />
        <core:PostcodeLookup ID="PostcodeField" runat="server" PropertyName="Postcode" />
    </div>
    <div class="<%= GetRegionCSSClass(AddressField) %>">
        <core:FieldView ID="AddressFieldView" runat="server" InputToDisplayID="AddressField" />
        <region:AddressLineTextBox ID="AddressField" runat="server" ExtendedTemplate-PropertyName="AddressLine1" LineNumber="0" />
    </div>
    <div class="<%= GetRegionCSSClass(Address2Field) %>">
        <core:FieldView ID="Address2FieldView" runat="server" InputToDisplayID="Address2Field" />
        <region:AddressLineTextBox ID="Address2Field" runat="server" ExtendedTemplate-PropertyName="AddressLine2" LineNumber="1" />
    </div>
    <customers:AddressTextEditor ID="AddressFields" runat="server" Template-PropertyName="Town" />
    <customers:AddressListEditor ID="AddressLists" runat="server" Template-PropertyName="Town" />
</div>
